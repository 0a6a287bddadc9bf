/*
 * Keeps the map screen's selection state: a selected town, a target town, up to three selected
 * divisions held in fixed slots, plus lists of unselected and enemy reinforcement divisions.
 * SetTown and SetUnit toggle these choices, and when no slot is left filled they fall back to
 * Reset, which clears both towns and then runs ResetUnit. Set copies another instance, giving it a
 * new slot array and list copies. The remaining helpers read, fill or compact the three slots, and
 * SetReinDivision builds reinDivision from the saved enemy divisions.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.Networking;
using Text = TMPro.TextMeshProUGUI;
using Image = UnityEngine.UI.Image;
using Color = UnityEngine.Color;
using Button = UnityEngine.UI.Button;


namespace DataSet {
	public class UIMapData {

		/// <summary>
		/// Three fixed slots where null marks an empty one; every loop in this class assumes a
		/// length of 3.
		/// </summary>
		public DivisionData[] selectUnit;
		public List<DivisionData> unselectUnit;
		public List<DivisionData> reinDivision;

		public UIMapData() {
			selectTown = null;
			targetTown = null;
			selectUnit = new DivisionData[3];
			selectIndex = -1;
			enemyType = 0;
			reinDivision = new List<DivisionData> ();
			unselectUnit = new List<DivisionData> ();
		}

		/// <summary>
		/// Returns 2 if any slot holds a division, else 1 if a town is selected, else 0, so units
		/// take precedence over the town.
		/// </summary>
		public int IsSelect { 
			get {
				int i = 0;
				if(selectUnit[0]!=null || selectUnit[1]!=null || selectUnit[2]!=null) {
					i = 2;
				} else if ( selectTown != null ) {
					i = 1;
				} 
				return i;
			}
		}

		public bool[] IsUnitSelect { 
			get {
				bool[] b = new bool[3];
				for(int i=0;i<3;i++)
					b[i] = (selectUnit[i]!=null);
				return b;
			}
		}

		public MapData selectTown {
			get; set;
		}
		public MapData targetTown {
			get; set;
		}
		public int selectIndex {
			get; set;
		}
		public int enemyType {
			get; set;
		}

		public void Set(UIMapData d) {
			this.selectTown = d.selectTown;
			this.targetTown = d.targetTown;
			// A new array, so later slot changes here leave d's array alone; the DivisionData
			// objects in it are shared.
			this.selectUnit = new DivisionData[] { d.selectUnit [0], d.selectUnit [1], d.selectUnit [2] };
			this.selectIndex = d.selectIndex;
			this.enemyType = d.enemyType;
			this.reinDivision = DataSetDef.ListClassCopy (d.reinDivision);
			this.unselectUnit = DataSetDef.ListClassCopy (d.unselectUnit);
		}

		/// <summary>
		/// Leaves selectTown, targetTown and reinDivision as they are.
		/// </summary>
		public void ResetUnit() {
			Debug.Log (StringExtensions.Red("UIMapData.ResetUnit()")); 
			for ( int i = 0; i < 3; i++ )
				selectUnit [i] = null;
			unselectUnit.Clear ();
			selectIndex = -1;
		}

		public void Reset() {
			selectTown = null;
			targetTown = null;
			ResetUnit();
		}
		public void SetTown(MapData m) {
			Debug.Log(StringExtensions.Field("SetTown",m)); 
			// Both branches clear every slot and toggle the town, so choosing the already selected
			// town again sets selectTown to null.
			if (selectUnit [0] != null || selectUnit [1] != null || selectUnit [2] != null) {
				for (int i = 0; i < 3; i++)
					selectUnit [i] = null;
				this.selectTown = ( this.selectTown != m ) ? m : null;	
			} else {
				for (int i = 0; i < 3; i++)
					selectUnit [i] = null;
				this.selectTown = ( this.selectTown != m ) ? m : null;			
			}

			// After a toggle-off, Reset also clears targetTown, unselectUnit and selectIndex.
			if ( selectTown == null && selectUnit [0] == null && selectUnit [1] == null && selectUnit [2] == null )
				Reset ();
		}

		public void SetSelectTown(MapData m) {
			this.selectTown = m;
		}


		/// <summary>
		/// For the player's dominion, slot n toggles on its own, so several slots can be filled;
		/// otherwise choosing a slot keeps only that one, and choosing it again empties all.
		/// Example: slots [A,null,null] and SetUnit(m,1,B) give [A,B,null] for the player and
		/// [null,B,null] otherwise.
		/// </summary>
		public void SetUnit(MapData m, int n, DivisionData d) {
			this.selectTown = m;
			if ( m.dominion == DataSetDef.PLYER_DOMINION) {
				this.selectUnit [n] = (this.selectUnit [n] != d) ? d : null;
			} else {
				if ( this.selectUnit [n] != d) {
					for (int i = 0; i < 3; i++)
						this.selectUnit [i] = (i == n) ? d : null;
				} else {
					for (int i = 0; i < 3; i++)
						this.selectUnit [i] = null;
				}
			}
			this.selectTown = m;
			this.selectIndex = n;
			// If the last filled slot was toggled off, Reset also drops the town that was just
			// set.
			if ( this.selectUnit [0] == null && this.selectUnit [1] == null && this.selectUnit [2] == null )
				Reset ();
		}
		/// <summary>
		/// Same toggle as the single-division overload, with d holding three divisions and d[n] the
		/// one chosen; d needs at least three entries and n must be 0 to 2.
		/// </summary>
		public void SetUnit(MapData m, int n, DivisionData[] d) {
			this.selectTown = m;
			if ( m.dominion == DataSetDef.PLYER_DOMINION ) {
				this.selectUnit [n] = (this.selectUnit [n] != d [n]) ? d [n] : null;
			} else {
				if ( this.selectUnit [n] != d [n] ) {
					for (int i = 0; i < 3; i++)
						this.selectUnit [i] = (i == n)? d [n] : null;
				} else {
					for (int i = 0; i < 3; i++)
						this.selectUnit [i] = null;
				}
			}
			// Rebuilt as the divisions of d whose slot is empty after the toggle. Example:
			// d=[A,B,C] with slots [null,B,null] gives unselectUnit [A,C].
			this.unselectUnit.Clear ();
			for (int i = 0; i < 3; i++) {
				if (this.selectUnit [i] == null && d [i] != null)
					this.unselectUnit.Add (d [i]);
			}
			this.selectTown = m;
			this.selectIndex = n;
			// Reset here also empties the unselectUnit list just built.
			if ( this.selectUnit [0] == null && this.selectUnit [1] == null && this.selectUnit [2] == null )
				Reset ();
			string str = "selectUnit = ";
			for (int i = 0; i < 3; i++)
				str += (this.selectUnit [i] != null) ? this.selectUnit [i].id + ":" : "null:";
			Debug.Log (str);
			str = "unselectUnit = ";
			for ( int i = 0; i < this.unselectUnit.Count; i++ )
				str += this.unselectUnit [i].id + ":" ;
			Debug.Log (str);
		}

		public void SetTargetTown(MapData m) {
			this.targetTown = m;
		}
		public int GetDivisionCount() {
			int c = 0;
			for ( int i = 0; i < 3; i++ ) {
				if (this.selectUnit [i] != null)
					c++;
			}
			return c;
		}
		public List<DivisionData> GetDivisions() {
			List<DivisionData> val = new List<DivisionData>();
			for ( int i = 0; i < 3; i++ ) {
				if (this.selectUnit [i] != null)
					val.Add(this.selectUnit [i]);
			}
			return val;
		}
		/// <summary>
		/// -1 stands for an empty slot, so each entry stays at its slot's position.
		/// </summary>
		public int[] GetLands() {
			int[] val = new int[3];
			for (int i = 0; i < 3; i++) {
				if (this.selectUnit [i] != null) 
					val [i] = this.selectUnit [i].land;			
				else 
					val [i] = -1;			
			}
			return val;
		}

		/// <summary>
		/// Fills slots in order from dv; entries past the third are ignored and missing ones become
		/// null.
		/// </summary>
		public void SetDivisions(List<DivisionData> dv) {
			for (int i = 0; i < 3; i++) {
				if (i < dv.Count)
					this.selectUnit [i] = dv [i];
				else
					this.selectUnit [i] = null;
			}
		}

		/// <summary>
		/// Drops every slot holding dv and packs the rest to the front: [A,B,C] without B becomes
		/// [A,C,null].
		/// </summary>
		public void RemoveDivisions(DivisionData dv) {
			List<DivisionData> val = new List<DivisionData>();
			for (int i = 0; i < 3; i++) {
				if (this.selectUnit [i] != null) {
					if(this.selectUnit [i] != dv)
						val.Add (this.selectUnit [i]);
				}
			}
			for (int i = 0; i < 3; i++) {
				if (i < val.Count)
					this.selectUnit [i] = val [i];
				else
					this.selectUnit [i] = null;
			}
		}

		/// <summary>
		/// Keeps only divisions whose IsPosition is true, packed to the front.
		/// </summary>
		public void RemoveDivisions() {
			List<DivisionData> val = new List<DivisionData>();
			for (int i = 0; i < 3; i++) {
				if (this.selectUnit [i] != null) {
					if(this.selectUnit[i].IsPosition)
						val.Add (this.selectUnit [i]);
				}
			}
			for (int i = 0; i < 3; i++) {
				if (i < val.Count)
					this.selectUnit [i] = val [i];
				else
					this.selectUnit [i] = null;
			}
		}

		public void SetLockDivision() {
			for (int i = 0; i < 3; i++) {
				if (this.selectUnit [i] != null)
					this.selectUnit [i].enable = false;
			}
		}

		/// <summary>
		/// False as soon as a filled slot has enable set to false; all-empty slots give true.
		/// </summary>
		public bool IsUnLockDivisions { 
			get {
				for (int i = 0; i < 3; i++) {
					if (this.selectUnit [i] != null)
					if (this.selectUnit [i].enable == false)
						return false;
				}
				return true;
			}
		}




		//敵増援
		public int SetReinDivision() {
			reinDivision.Clear ();
			// Picks enemy divisions that are leaders, have IsPosition false and reinforcements
			// equal to zero; the count is returned.
			List<DivisionData> dl = UserDataSet.Save.divisions.enemy.FindAll(a=>a.IsLeader && !a.IsPosition && a.reinforcements==0);
			reinDivision.AddRange (dl);
			Debug.Log (StringExtensions.Field("SetReinDivisions",reinDivision.Count));
			return reinDivision.Count;
		}
	} 
}
