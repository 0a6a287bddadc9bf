/*
 * Builds one map-target object per named map entry and then serves as the hub through which the
 * scene reaches those targets. DrawTargets must run first, because it replaces the targets list
 * that every other method walks or searches. Each created MapTargetHandler receives the camera,
 * the move handler, the scene control and a back reference to this drawer before its map data is
 * set. Lookups find targets by mapData.id, while the bulk methods pass selection, town enabling,
 * standby refresh and input switching to every target.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;
using CoreSystem;
using DG;
using DG.Tweening;
using DataSet;
namespace MapScene {
	public class TargetDrawer : MonoBehaviour {
		[SerializeField] private GameObject _prefab;
		[SerializeField] private GameObject _info;
		[SerializeField] private Transform _list;
		[SerializeField] private Transform _targetCanvas;
		public List<MapTargetHandler> targets;
		public List<TargetInfoHandler> targetsinfo;
		[SerializeField] private MapMoveHandler _crowd;
		[SerializeField] private MapSceneControl _mapSceneControl;
		[SerializeField] private Camera _maincamera;
		void Start () {
		}
		void Update () {
		}
		public void InfoTargetUpdate () {
			for ( int i = 0; i < targets.Count; i++ ) {
				MapTargetHandler t = targets[i];
				t.InfoUpdate();
			}
		}
		/// <summary>
		/// Creates one info panel under the target canvas and names it from id and ix, so id 4 with
		/// ix 1 gives "info_4_1"; the drawer keeps no reference to it.
		/// </summary>
		public TargetInfoHandler GetInfoTargets ( int id, int ix ) {
			GameObject o = (GameObject)Instantiate( _info );
			o.transform.SetParent( _targetCanvas );
			o.name = "info_" + id.ToString() + "_" + ix.ToString();
			TargetInfoHandler ret = o.GetComponent<TargetInfoHandler>();
			return ret; 
		}
		// plyer team position //  
		public Vector3 GetStartTargets () {
			// Falls back to (0,30,0) when no target is both a head and of the player's dominion;
			// on a match only x and z come from the target, and the height stays at 30.
			Vector3 pos = new Vector3( 0,30,0 );
			for ( int i = 0; i < targets.Count; i++ ) {
				MapTargetHandler t = targets[i];
				if ( t.mapData.head == true && t.mapData.dominion == DataSetDef.PLYER_DOMINION ) {
					pos.x = t.transform.position.x;
					pos.y = 30;
					pos.z = t.transform.position.z;
					break;
				}
			}
			return pos;
		}
		// target position index //
		public int GetStartTargetsIndex ( int ix ) {
			// Returns -1 when no target has that id.
			int m = targets.FindIndex( delegate(MapTargetHandler t) {
				return t.mapData.id == ix;
			});
			return m;
		}
		// target position value // 
		public MapTargetHandler GetStartTargets ( int ix ) {
			MapTargetHandler ret = targets.Find( delegate(MapTargetHandler t) {
				return t.mapData.id == ix;
			});
			return ret;
		}
		// target position// 
		public Vector3 GetStartTargetsPos ( int ix ) {
			Vector3 pos = new Vector3( 0,30,0 );
			MapTargetHandler t = GetStartTargets( ix );
			if ( t != null ) {
				pos.x = t.transform.position.x;
				pos.y = 30;
				pos.z = t.transform.position.z;
			}
			return pos;
		}
		// target draw // 
		public void DrawTargets ( List<MapData> map ) {
			// Entries with an empty name are skipped, so a position in targets need not match the
			// same position in map.
			targets = new List<MapTargetHandler>();
			for ( int i = 0; i < map.Count; i++ ) {
				MapData m = map[i];
				if ( string.IsNullOrEmpty ( m.name ) ) {
					continue;
				}
				GameObject o = (GameObject)Instantiate( _prefab );
				o.transform.SetParent( _list );
				o.name = "target_" + m.id.ToString();
				MapTargetHandler t = o.GetComponent<MapTargetHandler>();
				t.maincamera = _maincamera;
				t.SetMapMoveHandler( _crowd );
				t.SetMapSceneControl( _mapSceneControl );
				t.SetTargetDrawer( this );
				t.SetMap( m );
				targets.Add( t );
			}
		}
		public void OnTownFocus ( int n, float dl ) {
			// Stops any running camera tween first so a new focus does not compete with one in
			// progress; the camera keeps its height and glides to the target's x and z over one
			// second after dl seconds. n is a position in targets, not a map id.
			Camera.main.transform.DOKill();
			Vector3 pos = Camera.main.transform.position;
			pos.x = targets[ n ].transform.position.x;
			pos.z = targets[ n ].transform.position.z;
			Camera.main.transform.DOMove( pos, 1 ).SetEase( Ease.OutQuart ).SetDelay( dl );
		}
		public void UnitUpdateStandby ()  {
			for ( int i = 0; i < targets.Count; i++ ) {
				MapTargetHandler t = targets[i];
				t.UnitUpdateStandby();
			}
		}
		public void SelectReset () {
			for ( int i = 0; i < targets.Count; i++ ) {
				MapTargetHandler t = targets[i];
				t.UpdateSelect( null );
				t.towns.SetTownEnable( true );
			}
		}
		public void SetTargetMoveReset () {
			for ( int i = 0; i < targets.Count; i++ ) {
				MapTargetHandler t = targets[i];
				t.towns.SetTownEnable( true );
			}
		}
		public void SetTargetMove ( List<MapData> mp ) {
			for ( int i = 0; i < targets.Count; i++ ) {
				MapTargetHandler t = targets[i];
				// A town is enabled only if its own MapData is in mp, so an empty mp disables
				// every town.
				t.towns.SetTownEnable( mp.Contains( t.mapData ) );
			}
		}
		public void SelectDraw ( UIMapData dat ) {
			for ( int i = 0; i < targets.Count; i++ ) {
				MapTargetHandler t = targets[i];
				if ( t.mapData == dat.selectTown ) {
					t.UpdateSelect( dat );
				} else {
					t.UpdateSelect( null );
				}
			}
		}
		public MapTargetHandler GetTarget ( int id ) {
			// The id must exist: with no match FindIndex yields -1 and the indexer throws.
			int m = targets.FindIndex( delegate(MapTargetHandler v){ return v.mapData.id==id; });
			return targets[ m ];
		}
		public void SetInputEbabled ( bool b ) {
			for ( int i = 0; i < targets.Count; i++ ) {
				targets[ i ].SetInputEbabled( b );
			}
		}
	}
}
