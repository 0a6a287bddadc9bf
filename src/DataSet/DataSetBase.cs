/*
 * Gives data classes shortcuts to the current save data and to the static master tables kept on
 * UserDataSet. Each property reads UserDataSet again on every access and keeps no copy, so a
 * subclass always sees whichever save is loaded at that moment. The save shortcuts other than
 * userData dereference UserDataSet.Save, so they throw NullReferenceException while no save is
 * set. Every shortcut carries IgnoreDataMember, so serializing a subclass writes only its own
 * DataMember fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SkillConfig;

namespace DataSet
{
    /// <summary>
    /// データクラスの基底
    /// セーブデータ（UserDataSet.Save）とマスターデータ（UserDataSet の静的テーブル）への近道を持つ
    /// </summary>
    [DataContract]
    public class DataSetBase
    {
        /// <summary>
        /// Because the field is static, every instance and subclass shares it. It is created on the
        /// first read of skillListC and reused after that, so all callers get the same
        /// SkillListControl, and static members are not written by DataContract serialization.
        /// </summary>
        [IgnoreDataMember]
        private static SkillListControl _skillList = null;

        #region セーブデータ
        /// <summary> セーブデータ本体 </summary>
        [IgnoreDataMember]
        protected UserDataSet userData { get { return UserDataSet.Save; } }
        /// <summary> ゲーム進行データ </summary>
        [IgnoreDataMember]
        protected GameData gameD { get { return UserDataSet.Save.gameData; } }
        /// <summary> 軍団データ </summary>
        [IgnoreDataMember]
        protected ForceData forceD { get { return UserDataSet.Save.forceData; } }
        /// <summary> ユニットデータ（player / enemy） </summary>
        [IgnoreDataMember]
        protected UnitDataControl unitD { get { return UserDataSet.Save.unitData; } }
        /// <summary> 師団データ（player / enemy） </summary>
        [IgnoreDataMember]
        protected DivisionDataControl divisionD { get { return UserDataSet.Save.divisions; } }
        /// <summary> 所持アイテム </summary>
        [IgnoreDataMember]
        protected ItemDataControl itemDC { get { return UserDataSet.Save.itemData; } }
        /// <summary> 戦場（陣営別の城壁・バリア） </summary>
        [IgnoreDataMember]
        protected List<DivisionDataField> divisionF { get { return UserDataSet.Save.divisionField; } }
        #endregion

        #region マスターデータ
        /// <summary> ユニットデータセット </summary>
        [IgnoreDataMember]
        protected LDUnitDataSet unitDS { get { return UserDataSet.unitDataSet; } }
        /// <summary> アイテムデータセット </summary>
        [IgnoreDataMember]
        protected LDItemDataSet itemDS { get { return UserDataSet.itemDataSet; } }
        /// <summary> 戦術データセット </summary>
        [IgnoreDataMember]
        protected LDTacticsDataSet tacticsDS { get { return UserDataSet.tacticsDataSet; } }
        /// <summary> 称号データセット </summary>
        [IgnoreDataMember]
        protected LDTitleDataSet titleDS { get { return UserDataSet.titleDataSet; } }
        /// <summary> 地形データセット </summary>
        [IgnoreDataMember]
        protected LDGeographDataSet geographDS { get { return UserDataSet.geographDataSet; } }
        /// <summary> 敵師団データセット（難易度別） </summary>
        [IgnoreDataMember]
        protected LDDivisionDataSet enemyDivisionsDS { get { return UserDataSet.enemyDivisions; } }
        /// <summary> スキルクラス一覧（初回参照時に作成） </summary>
        [IgnoreDataMember]
        protected SkillListControl skillListC { get { return _skillList ?? (_skillList = new SkillListControl()); } }
        #endregion
    }
}
