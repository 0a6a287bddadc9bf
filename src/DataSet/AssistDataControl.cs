using System.Collections.Generic;

using UnityEngine;

using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// assist data control class
	/// </summary>
	[DataContract]
	public class AssistDataControl : DataSetBase
	{
		[DataMember]
		private List<SkillData> _player;
		[DataMember]
		private List<SkillData> _enemy;

		/// <summary>
		/// assist data control constructor
		/// </summary>
		public AssistDataControl()
		{
			_player = DataSetDef.SetInitialize<SkillData>(DataSetDef.ASSISTDATACONTROL_PLAYER);
			_enemy = DataSetDef.SetInitialize<SkillData>(DataSetDef.ASSISTDATACONTROL_ENEMY);
		}
		/// <summary>
		/// assist data control constructor
		/// </summary>
		/// <param name="dat">set data</param>
		public AssistDataControl(AssistDataControl dat)
		{ Set(dat); }

		/// <summary>
		/// player data
		/// </summary>
		[IgnoreDataMember]
		public List<SkillData> player
		{
			// Each read replaces _player with SetList's result, so Set and SetAssistData go
			// through the property rather than the field.
			get { return _player = DataSetDef.SetList<SkillData>(_player, DataSetDef.ASSISTDATACONTROL_PLAYER); }
			set { _player = value; }
		}
		/// <summary>
		/// enemy data
		/// </summary>
		[IgnoreDataMember]
		public List<SkillData> enemy
		{
			get { return _enemy = DataSetDef.SetList<SkillData>(_enemy, DataSetDef.ASSISTDATACONTROL_ENEMY); }
			set { _enemy = value; }
		}

		/// <summary>
		/// set AssistDataControl
		/// </summary>
		/// <param name="dat">set data</param>
		public void Set(AssistDataControl dat)
		{
			_player = DataSetDef.ListCopy<SkillData>(dat.player);
			_enemy = DataSetDef.ListCopy<SkillData>(dat.enemy);
		}

		/// <summary>
		/// set skills
		/// </summary>
		/// <param name="btlDivision">set battle divisions</param>
		public void SetAssistData(List<DivisionData> btlDivision)
		{
			// Division slots below BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE belong to the player,
			// the rest to the enemy; slot ONESIDE + 2 fills enemy[2].
			for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT; i++)
			{
				// Missing or disabled divisions are skipped and keep their previous skill. Only
				// assist[0] is taken, so each used division needs at least one assist entry.
				if (i >= btlDivision.Count || !btlDivision[i].ENABLE)
					continue;
				if (i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE)
				{ player[i] = btlDivision[i].assist[0]; }
				else
				{
					var id = i - DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE;
					enemy[id] = btlDivision[i].assist[0];
				}
			}
		}
	}
}
