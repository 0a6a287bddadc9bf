using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
using Newtonsoft.Json;
using SkillConfig;

namespace DataSet
{
    public partial class BattleSkillWork : DataSetBase
    {
        // 戦闘時アビリティ
        #region _status [アビリティプロパティ]
        /// <summary>
        /// 戦闘時アビリティ
        /// </summary>
        [IgnoreDataMember]
        private AbilityBase _status;
        #endregion _status

        #region _encMag
        /// <summary>
        /// エンカ倍率
        /// </summary>
        [IgnoreDataMember]
        protected DOUBLE _encMag = 1;
        #endregion

        #region _itemStatus [アビリティプロパティ]
        /// <summary>
        /// アイテム戦闘時アビリティ
        /// </summary>
        [IgnoreDataMember]
        private AbilityBase _itemStatus;
        #endregion _itemStatus

        #region _selectTarget [プロパティ]
        /// <summary>
        /// 攻撃対象制御
        /// </summary>
        [IgnoreDataMember]
        private int _selectTarget;
        #endregion _selectTarget

        #region _targetBackUp プロパティ
        /// <summary>
        /// 攻撃対象バックアップ
        /// </summary>
        [IgnoreDataMember]
        private int _targetBackUp;
        #endregion _targetBackUp

        #region _changeTargetSkill プロパティ
        /// <summary>
        /// 攻撃発動スキル番号
        /// </summary>
        [IgnoreDataMember]
        private int _changeTargetSkill;
        #endregion _changeTargetSkill

        #region _useTactics プロパティ
        /// <summary>
        /// 採用作戦スキル
        /// </summary>
        [IgnoreDataMember]
        private string _useTactics;
        #endregion _useTactics

        #region _roundSkills プロパティ
        /// <summary>
        /// 発動スキル情報
        /// </summary>
        [IgnoreDataMember]
        private SkillsControl _roundSkills;
        #endregion _roundSkills

        #region _criticalExpect プロパティ
        /// <summary>
        /// クリティカル値期待値
        /// </summary>
        [IgnoreDataMember]
        private int _criticalExpect = 0;
        /// <summary>
        /// クリティカルダメージ倍率
        /// </summary>
        [IgnoreDataMember]
        private int _criticalDamageUP = 0;
        /// <summary>
        /// クリティカル最高値
        /// </summary>
        [IgnoreDataMember]
        private int _criticalMaxLimit = 0;
        #endregion _criticalExpect

        #region _initiative プロパティ
        /// <summary>
        /// 行動元素
        /// </summary>
        [NonSerialized]
        private int _initiative;
        #endregion _initiative

        #region _backUpHP プロパティ
        /// <summary>
        /// HP更新前プロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _backUpHP;
        #endregion _backUpHP

        #region _attDEF プロパティ
        /// <summary>
        /// 攻撃側防御力プロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _attDEF;
        #endregion _attDEF

        #region _defDEF プロパティ
        /// <summary>
        /// 防御側防御力プロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _defDEF;
        #endregion _defDEF

        #region _panelAtt プロパティ
        /// <summary>
        /// 攻撃側パネルプロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<string> _panelAtt;
        #endregion _panelAtt

        #region _panelDef プロパティ
        /// <summary>
        /// 防御側パネルプロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<string> _panelDef;
        #endregion _panelDef

        #region _panelEnv プロパティ
        /// <summary>
        /// 環境パネルプロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<string> _panelEnv;
        #endregion _panelEnv

        #region _absorption プロパティ
        /// <summary>
        /// 総吸収量プロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _absorption;
        #endregion _absorption

        #region _damages プロパティ
        /// <summary>
        /// 総ダメージプロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _damages;
        #endregion _damages
        #region _damages プロパティ
        /// <summary>
        /// ダメージ回数
        /// </summary>
        [IgnoreDataMember]
        private int _dmgCount;
        #endregion _damages

        #region _convergence プロパティ
        /// <summary>
        /// Dead時総合計値
        /// </summary>
        [IgnoreDataMember]
        private DOUBLE _convergence;
        #endregion _convergence

        #region _isBlock プロパティ
        /// <summary>
        /// 闇属性ブロック判定
        /// </summary>
        [IgnoreDataMember]
        private bool _isBlock;
        #endregion _convergence

        #region _recoverys プロパティ
        /// <summary>
        /// 総回復プロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _recoverys;
        #endregion _recoverys

        #region _revive プロパティ
        /// <summary>
        /// 蘇生発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private bool _revive;
        #endregion _revive

        #region _resuscitation プロパティ
        /// <summary>
        /// 蘇生時回復量プロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _resuscitation;
        #endregion _resuscitation

        #region _death プロパティ
        /// <summary>
        /// 死亡プロパティ
        /// </summary>
        [IgnoreDataMember]
        private bool _death;
        #endregion _death

        #region _ailment プロパティ
        /// <summary>
        /// 状態異常付与プロパティ
        /// </summary>
        [IgnoreDataMember]
        private bool _ailment;
        #endregion _ailment

        #region _cure プロパティ
        /// <summary>
        /// 状態異常治癒プロパティ
        /// </summary>
        [IgnoreDataMember]
        private bool _cure;
        #endregion _cure

        #region _buff プロパティ
        /// <summary>
        /// バフ付与プロパティ
        /// </summary>
        [IgnoreDataMember]
        private bool _buff;
        #endregion _buff

        #region _debuff プロパティ
        /// <summary>
        /// デバフ付与プロパティ
        /// </summary>
        [IgnoreDataMember]
        private bool _debuff;
        #endregion _debuff

        #region _friendly プロパティ
        /// <summary>
        /// フレンドリー回復プロパティ
        /// </summary>
        [IgnoreDataMember]
        private bool _friendly;
        #endregion _friendly

        #region _CheckAttackSkill プロパティ
        /// <summary>
        /// 攻撃優先スキル調査プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<bool> _CheckAttackSkill;
        #endregion _CheckAttackSkill

        #region _checkPatternMode プロパティ
        /// <summary>
        /// 優先スキル参照元モードプロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _CheckAttackPatternMode;
        #endregion _checkPatternMode

        #region _CheckDefenceSkill プロパティ
        /// <summary>
        /// 防御優先スキル調査プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CheckDefenceSkill;
        #endregion _CheckDefenceSkill

        #region _trickAbility プロパティ
        /// <summary>
        /// 戦闘時トリックアビリティプロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<AbilityBase> _trickAbility;
        #endregion _trickAbility

        #region _baseStatus プロパティ
        /// <summary>
        /// 戦闘時パラメータ補正プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _baseStatus;
        #endregion _baseStatus

        #region _enableTacticsSkill プロパティ
        /// <summary>
        /// 作戦チェンジスキルプロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _enableTacticsSkill = -1;
        #endregion _enableTacticsSkill

        #region _permanentStatus プロパティ
        /// <summary>
        /// ゲーム系ステータス値一時保管プロパティ
        /// </summary>
        [IgnoreDataMember]
        private AbilityData _permanentStatus;
        #endregion _permanentStatus
       

        #region _shiftCount プロパティ
        /// <summary>
        /// シフトカウントプロパティ
        /// ・向きを変えた回数をカウントする
        /// </summary>
        [IgnoreDataMember]
        private int _shiftCount;
        #endregion _shiftCount


        #region _divTacticsStatus プロパティ
        /// <summary>
        /// 分断威圧プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _divTacticsStatus;
        #endregion  _divTacticsStatus

        #region _divTacticsStatus_add プロパティ
        /// <summary>
        /// 分断威圧+分プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _divTacticsStatusAdd;
        #endregion  _divTacticsStatus_add

        #region _divTacticsStatus_sub プロパティ
        /// <summary>
        /// 分断威圧ー分プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _divTacticsStatusSub;
        #endregion  _divTacticsStatus_sub

        #region _divTacticsD001 プロパティ
        /// <summary>
        /// 分断威圧プロパティ
        /// </summary>
        [IgnoreDataMember]
        private string _divTacticsD001;
        #endregion  _divTacticsD001

        #region _divTacticsD002 プロパティ
        /// <summary>
        /// 分断威圧増減値プロパティ
        /// </summary>
        [IgnoreDataMember]
        private string _divTacticsD002;
        #endregion  _divTacticsD002

        #region _divTacticsD003 プロパティ
        /// <summary>
        /// 分断威圧増減値プロパティ
        /// </summary>
        [IgnoreDataMember]
        private string _divTacticsD003;
        #endregion  _divTacticsD003

        #region _divCure プロパティ
        /// <summary>
        /// 分断後に防御発動した場合に回復するかの判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _divCure;
        #endregion  _divCure

        #region _divTacticsForce プロパティ
        /// <summary>
        /// 分断作戦なのに双方が逃走する措置プロパティ
        /// </summary>
        [IgnoreDataMember]
        private int _divTacticsForce;
        #endregion  _divTacticsForce

        #region _CalcA001 プロパティ
        /// <summary>
        /// 行動連鎖調査プロパティ:パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcA001;
        #endregion _CalcA001
        #region _CalcA002 プロパティ
        /// <summary>
        /// 行動連鎖調査プロパティ_ステータスパターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcA002;
        #endregion _CalcA002
        #region _CalcA003 プロパティ
        /// <summary>
        /// 行動連鎖調査プロパティ_攻撃防御力每ターン上昇値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcA003;
        #endregion _CalcA003
        #region _CalcA004 プロパティ
        /// <summary>
        /// 行動連鎖調査プロパティ_攻撃防御力每ターン下降値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcA004;
        #endregion _CalcA004
        #region _CalcA005　プロパティ
        /// <summary>
        /// 行動連鎖調査プロパティ_攻撃防御力每ターン値設定上限値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcA005;
        #endregion _CalcA005
        #region _CalcA006　プロパティ
        /// <summary>
        /// 行動連鎖調査プロパティ_前のターンと攻撃防御力値が同じだった場合、また同じ値を与えた時に增減する値設定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcA006;
        #endregion _CalcA006
        #region _CalcA007　プロパティ
        /// <summary>
        /// 行動連鎖調査プロパティ_行動連鎖スキル発動
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcA007;
        #endregion _CalcA007

        #region _CalcB001　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_素因並び
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB001;
        #endregion _CalcB001
        #region _CalcB002　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB002;
        #endregion _CalcB002
        #region _CalcB003　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_表示パネル
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB003;
        #endregion _CalcB003
        #region _CalcB004　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_追加物理ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB004;
        #endregion _CalcB004
        #region _CalcB005　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_追加魔法ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB005;
        #endregion _CalcB005
        #region _CalcB006　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_破壊力減ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB006;
        #endregion _CalcB006
        #region _CalcB007　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_相手防御力減ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB007;
        #endregion _CalcB007
        #region _CalcB008　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_念力減ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB008;
        #endregion _CalcB008
        #region _CalcB009　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_精神力減ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB009;
        #endregion _CalcB009
        #region _CalcB010　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_相手念力減ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB010;
        #endregion _CalcB010
        #region _CalcB011　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_相手精神力減ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB011;
        #endregion _CalcB011
        #region _CalcB012　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_ダメージ減少特性
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB012;
        #endregion _CalcB012
        #region _CalcB013　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_追加物理吸収
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB013;
        #endregion _CalcB013
        #region _CalcB014　プロパティ
        /// <summary>
        /// ダメージ追加判定プロパティ_追加魔法吸収
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcB014;
        #endregion _CalcB014

        #region _CalcC001　プロパティ
        /// <summary>
        /// 回復追加判定プロパティ_素因並び
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcC001;
        #endregion _CalcC001
        #region _CalcC001 プロパティ
        /// <summary>
        /// 回復追加判定プロパティ_パターンCラスト値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcC001_2;
        #endregion _CalcC001


        #region _CalcD001　プロパティ
        /// <summary>
        /// 吸収ブロック追加判定プロパティ_パターン
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcD001;
        #endregion _CalcD001
        #region _CalcD002　プロパティ
        /// <summary>
        /// 吸収不可追加判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcD002;
        #endregion _CalcD002
        #region _CalcD003　プロパティ
        /// <summary>
        /// ブロック発動！判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcD003;
        #endregion _CalcD003
        #region _CalcD004　プロパティ
        /// <summary>
        /// ブロック発動済判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcD004;
        #endregion _CalcD004


        #region _CalcE001　プロパティ
        /// <summary>
        /// 攻撃反転判定プロパティ_ステータスパターンE
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE001;
        #endregion _CalcE001
        #region _CalcE001_2　プロパティ
        /// <summary>
        /// 攻撃反転判定プロパティ值
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE001_2;
        #endregion _CalcE001_2
        #region _CalcE002　プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲット追加物理ダメージ値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE002;
        #endregion _CalcE002
        #region _CalcE002_2　プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲット追加物理ダメージ值設定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE002_2;
        #endregion _CalcE002_2
        #region _CalcE003　プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲット追加魔法ダメージ値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE003;
        #endregion _CalcE003
        #region _CalcE003_2　プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲット追加魔法ダメージ值設定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE003_2;
        #endregion _CalcE003_2
        #region _CalcE004　プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲット追加物理吸収値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE004;
        #endregion _CalcE004
        #region _CalcE004_2　プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲット追加物理吸収値設定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE004_2;
        #endregion _CalcE004_2
        #region _CalcE005　プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲット追加魔法吸収値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE005;
        #endregion _CalcE005
        #region _CalcE005_2　プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲット追加魔法吸収値設定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE005_2;
        #endregion _CalcE005_2
        #region _CalcE006　プロパティ
        /// <summary>
        /// 攻撃対象のセカンドターゲット追加物理ダメージ値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE006;
        #endregion _CalcE006
        #region _CalcE006_2　プロパティ
        /// <summary>
        /// 攻撃対象のセカンドターゲット追加物理ダメージ値設定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE006_2;
        #endregion _CalcE006_2
        #region _CalcE007　プロパティ
        /// <summary>
        /// 攻撃対象のセカンドターゲット追加魔法ダメージ値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE007;
        #endregion _CalcE007
        #region _CalcE007_2　プロパティ
        /// <summary>
        /// 攻撃対象のセカンドターゲット追加魔法ダメージ値設定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE007_2;
        #endregion _CalcE007_2
        #region _CalcE008　プロパティ
        /// <summary>
        /// 攻撃対象のセカンドターゲット素因修正値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE008;
        #endregion _CalcE008
        #region _CalcE008_2　プロパティ
        /// <summary>
        /// 攻撃対象のセカンドターゲット素因修正値設定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcE008_2;
        #endregion _CalcE008_2


        #region _CalcF001 プロパティ
        /// <summary>
        /// 追加ダメージ調査プロパティ_ダメージ種
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF001;
        #endregion _CalcF001
        #region _CalcF002 プロパティ
        /// <summary>
        /// 追加ダメージ調査プロパティ_ダメージの種類
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF002;
        #endregion _CalcF002
        #region _CalcF003 プロパティ
        /// <summary>
        /// 追加ダメージ判定プロパティ_物理
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF003;
        #endregion _CalcF003
        #region _CalcF004 プロパティ
        /// <summary>
        /// 追加ダメージ判定プロパティ_魔法
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF004;
        #endregion _CalcF004
        #region _CalcF005 プロパティ
        /// <summary>
        /// 追加ダメージ判定プロパティ_紋章
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF005;
        #endregion _CalcF005
        #region _CalcF006 プロパティ
        /// <summary>
        /// 追加ダメージ判定プロパティ_スペシャル
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF006;
        #endregion _CalcF006
        #region _CalcF007 プロパティ
        /// <summary>
        /// 追加ダメージ判定プロパティ_破壊力0時のエラースキップ牙
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF007;
        #endregion _CalcF007
        #region _CalcF008 プロパティ
        /// <summary>
        /// 追加ダメージ判定プロパティ_素因補正值 （※✙✖を使用する場合の除算ブラシ）
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF008;
        #endregion _CalcF008
        #region _CalcF009 プロパティ
        /// <summary>
        /// 追加ダメージ判定プロパティ_反射ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcF009;
        #endregion _CalcF009



        #region _CalcG001 プロパティ
        /// <summary>
        /// 素因指定物理ダメージ発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG001;
        #endregion _CalcG001
        #region _CalcG001_Unit プロパティ
        /// <summary>
        /// 素因指定物理ダメージ発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG001Unit;
        #endregion _CalcG001_Unit
        #region _CalcG002 プロパティ
        /// <summary>
        /// 対象素因指定物理ダメージ発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG002;
        #endregion _CalcG002
        #region _CalcG002_Unit プロパティ
        /// <summary>
        /// 対象素因指定物理ダメージ発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG002Unit;
        #endregion _CalcG002_Unit
        #region _CalcG003 プロパティ
        /// <summary>
        /// 素因指定魔法ダメージ発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG003;
        #endregion _CalcG003
        #region _CalcG003_Unit プロパティ
        /// <summary>
        /// 素因指定魔法ダメージ発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG003Unit;
        #endregion _CalcG003_Unit
        #region _CalcG004 プロパティ
        /// <summary>
        /// 対象素因指定魔法ダメージ発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG004;
        #endregion _CalcG004
        #region _CalcG004_Unit プロパティ
        /// <summary>
        /// 対象素因指定魔法ダメージ発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG004Unit;
        #endregion _CalcG004_Unit
        #region _CalcG005 プロパティ
        /// <summary>
        /// 素因指定物理吸収発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG005;
        #endregion _CalcG005
        #region _CalcG005_Unit プロパティ
        /// <summary>
        /// 素因指定物理吸収発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG005Unit;
        #endregion _CalcG005_Unit
        #region _CalcG006 プロパティ
        /// <summary>
        /// 素因指定魔法吸収発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcG006;
        #endregion _CalcG006


        #region _CalcH001 プロパティ
        /// <summary>
        /// 素因指定物理回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH001;
        #endregion _CalcH001
        #region _CalcH002 プロパティ
        /// <summary>
        /// 対象素因指定物理回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH002;
        #endregion _CalcH002
        #region _CalcH003 プロパティ
        /// <summary>
        /// 素因指定魔法回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH003;
        #endregion _CalcH003
        #region _CalcH004 プロパティ
        /// <summary>
        /// 対象素因指定魔法回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH004;
        #endregion _CalcH004
        #region _CalcH005 プロパティ
        /// <summary>
        /// 範囲素因指定物理回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH005;
        #endregion _CalcH005
        #region _CalcH006 プロパティ
        /// <summary>
        /// 範囲素因指定魔法回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH006;
        #endregion _CalcH006
        #region _CalcH007 プロパティ
        /// <summary>
        /// 素因指定回復支援発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH007;
        #endregion _CalcH007
        #region _CalcH008 プロパティ
        /// <summary>
        /// 対象素因指定回復支援発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH008;
        #endregion _CalcH008
        #region _CalcHStatus プロパティ
        /// <summary>
        /// 額回復・支援重複勝手乗算プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcHStatus;
        #endregion _CalcHStatus
        #region _CalcH013 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットの素因指定物理回復追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH013;
        #endregion _CalcH013
        #region _CalcH014 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットの素因指定魔法回復追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH014;
        #endregion _CalcH014
        #region _CalcH015 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットの回復支援追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH015;
        #endregion _CalcH015
        #region _CalcH050 プロパティ
        /// <summary>
        /// 攻撃側が攻撃時回復判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH050;
        #endregion _CalcH050
        #region _CalcH051 プロパティ
        /// <summary>
        /// 攻撃側の素因指定物理回復発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH051;
        #endregion _CalcH051
        #region _CalcH052 プロパティ
        /// <summary>
        /// 攻撃側の素因指定魔法回復発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH052;
        #endregion _CalcH052



        #region _CalcI001 プロパティ
        /// <summary>
        /// 敵側状態異常付与プロパティ_パターンI
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI001;
        #endregion _CalcI001
        #region _CalcI002 プロパティ
        /// <summary>
        /// 敵側状態異常付与プロパティ_パターンB
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI002;
        #endregion _CalcI002
        #region _CalcI003 プロパティ
        /// <summary>
        /// 敵側状態異常付与プロパティ_状態異常協力判定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI003;
        #endregion _CalcI003
        #region _CalcI004 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットの状態異常付与追加調査
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI004;
        #endregion _CalcI004
        #region _CalcI005 プロパティ
        /// <summary>
        /// 状態異常付与重複エラー解除プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI005;
        #endregion _CalcI005
        #region _CalcI010 プロパティ
        /// <summary>
        /// 状態異常治癒判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI010;
        #endregion _CalcI010
        #region _CalcI011 プロパティ
        /// <summary>
        /// 状態異常治癒プロパティ_パターンI
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI011;
        #endregion _CalcI011
        #region _CalcI012 プロパティ
        /// <summary>
        /// 状態異常治癒プロパティ_パターンE
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI012;
        #endregion _CalcI012
        #region _CalcI013 プロパティ
        /// <summary>
        /// 状態異常治癒プロパティ_パターンB
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI013;
        #endregion _CalcI013
        #region _CalcI014 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットの状態異常治癒追加調査
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI014;
        #endregion _CalcI014
        #region _CalcI015 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットの状態異常治癒追加調査(ターゲット無差別判定)
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI015;
        #endregion _CalcI015
        #region _CalcI016 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットの状態異常治癒追加調査(素因指定込み)
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI016;
        #endregion _CalcI016
        #region _CalcI017 プロパティ
        /// <summary>
        /// 支援プロパティ_パターンI
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI017;
        #endregion _CalcI017
        #region _CalcI018 プロパティ
        /// <summary>
        /// 支援プロパティ_追加調査
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI018;
        #endregion _CalcI018
        #region _CalcI019 プロパティ
        /// <summary>
        /// 支援プロパティ_追加調査（素因判定込み）
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI019;
        #endregion _CalcI019
        #region _CalcI020 プロパティ
        /// <summary>
        /// 支援重複エラー解除プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI020;
        #endregion _CalcI020
        #region _CalcI021 プロパティ
        /// <summary>
        /// 味方側バフ付与プロパティ_パターンI
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI021;
        #endregion _CalcI021
        #region _CalcI022 プロパティ
        /// <summary>
        /// 味方側バフ付与プロパティ_パターンB
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI022;
        #endregion _CalcI022
        #region _CalcI023 プロパティ
        /// <summary>
        /// 味方側バフ付与プロパティ_バフ協力判定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI023;
        #endregion _CalcI023
        #region _CalcI024 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットのバフ付与追加調査プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI024;
        #endregion _CalcI24
        #region _CalcI025 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットのバフ付与追加調査プロパティ（素因込み）
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI025;
        #endregion _CalcI25
        #region _CalcI026 プロパティ
        /// <summary>
        /// 敵側デバフ付与プロパティ_パターンI
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI026;
        #endregion _CalcI026
        #region _CalcI027 プロパティ
        /// <summary>
        /// 敵側デバフ付与プロパティ_パターン
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI027;
        #endregion _CalcI027
        #region _CalcI028 プロパティ
        /// <summary>
        /// 敵側デバフ付与プロパティ_デバフ協力判定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI028;
        #endregion _CalcI028
        #region _CalcI029 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットのデバフ付与追加調査プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI029;
        #endregion _CalcI029
        #region _CalcI029_2 プロパティ
        /// <summary>
        /// 攻撃対象のファーストターゲットのデバフ付与追加調査プロパティ（素因指定）
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcI029_2;
        #endregion _CalcI29_2

        #region _CalcJ001 プロパティ
        /// <summary>
        /// 味方P_物理ダメージ追加特性プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ001;
        #endregion _CalcJ001
        #region _CalcJ001_Unit プロパティ
        /// <summary>
        /// 味方P_素因指定物理ダメージ発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ001Unit;
        #endregion _CalcJ001_Unit
        #region _CalcJ002 プロパティ
        /// <summary>
        /// 味方P_対象素因指定物理ダメージ発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ002;
        #endregion _CalcJ002
        #region _CalcJ002_Unit プロパティ
        /// <summary>
        /// 味方P_対象素因指定物理ダメージ発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ002Unit;
        #endregion _CalcJ002_Unit
        #region _CalcJ003 プロパティ
        /// <summary>
        /// 味方P_素因指定魔法ダメージ発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ003;
        #endregion _CalcJ003
        #region _CalcJ003_Unit プロパティ
        /// <summary>
        /// 味方P_素因指定魔法ダメージ発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ003Unit;
        #endregion _CalcJ003_Unit
        #region _CalcJ004 プロパティ
        /// <summary>
        /// 味方P_対象素因指定魔法ダメージ発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ004;
        #endregion _CalcJ004
        #region _CalcJ004_Unit プロパティ
        /// <summary>
        /// 味方P_対象素因指定魔法ダメージ発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ004Unit;
        #endregion _CalcJ004_Unit
        #region _CalcJ005 プロパティ
        /// <summary>
        /// 味方P_素因指定物理吸収発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ005;
        #endregion _CalcJ005
        #region _CalcJ005_Unit プロパティ
        /// <summary>
        /// 味方P_素因指定物理吸収発動判定プロパティ_素因毎追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ005Unit;
        #endregion _CalcJ005_Unit
        #region _CalcJ006 プロパティ
        /// <summary>
        /// 味方P_素因指定魔法吸収発動判定プロパティ_パターンG
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ006;
        #endregion _CalcJ006
        #region _CalcJ006_Unit プロパティ
        /// <summary>
        /// 味方P_素因指定魔法吸収発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ006Unit;
        #endregion _CalcJ006_Unit
        #region _CalcJ007 プロパティ
        /// <summary>
        /// 味方P_素因指定攻撃力ステータス發生プロパティ回数
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ007;
        #endregion 
        #region _CalcJ007_Unit プロパティ
        /// <summary>
        /// 味方P_素因指定攻撃力ステータス發生プロパティ回数計算額
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ007Unit;
        #endregion

        #region _CalcJ010 プロパティ
        /// <summary>
        /// 味方P_対象素因指定物理回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ010;
        #endregion _CalcJ010
        #region _CalcJ011 プロパティ
        /// <summary>
        /// 味方P_素因指定魔法回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ011;
        #endregion _CalcJ011
        #region _CalcJ012 プロパティ
        /// <summary>
        /// 味方P_対象素因指定魔法回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ012;
        #endregion _CalcJ012
        #region _CalcJ013 プロパティ
        /// <summary>
        /// 味方P_範囲素因指定物理回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ013;
        #endregion _CalcJ013
        #region _CalcJ014 プロパティ
        /// <summary>
        /// 味方P_範囲素因指定魔法回復発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ014;
        #endregion _CalcJ014
        #region _CalcJ015 プロパティ
        /// <summary>
        /// 味方P_素因指定回復支援発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ015;
        #endregion _CalcJ015
        #region _CalcJ016 プロパティ
        /// <summary>
        /// 味方P_対象素因指定回復支援発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ016;
        #endregion _CalcJ016
        #region _CalcJ017 プロパティ
        /// <summary>
        /// 味方P_素因指定攻撃力ステータス発生プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ017;
        #endregion _CalcJ017
        #region _CalcJ018 プロパティ
        /// <summary>
        /// 味方P_対象素因指定攻撃力ステータス発生プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ018;
        #endregion _CalcJ018
        #region _CalcJ019 プロパティ
        /// <summary>
        /// 味方P_素因指定防御力ステータス発生プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ019;
        #endregion _CalcJ019
        #region _CalcJ020 プロパティ
        /// <summary>
        /// 味方P_対象素因指定防御力ステータス発生プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ020;
        #endregion _CalcJ020

        #region _CalcJ021 プロパティ
        /// <summary>
        /// 味方P_素因指定物理ダメージ発動判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ021;
        #endregion _CalcJ021
        #region _CalcJ022 プロパティ
        /// <summary>
        /// 味方P_素因指定魔法ダメージ発動判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ022;
        #endregion _CalcJ022
        #region _CalcJ022_2 プロパティ
        /// <summary>
        /// 味方P_素因指定魔法ダメージ発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ022_2;
        #endregion _CalcJ022_2
        #region _CalcJ023 プロパティ
        /// <summary>
        /// 味方P_素因指定物理吸収発動判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ023;
        #endregion _CalcJ023
        #region _CalcJ023 プロパティ
        /// <summary>
        /// 味方P_素因指定物理吸収発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ023Unit;
        #endregion _CalcJ023Unit
        #region _CalcJ024 プロパティ
        /// <summary>
        /// 味方P_素因指定魔法吸収発動判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ024;
        #endregion _CalcJ024
        #region _CalcJ024Unit プロパティ
        /// <summary>
        /// 味方P_素因指定魔法吸収発動判定プロパティ_素因毎の追加値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ024Unit;
        #endregion _CalcJ024Unit
        #region _CalcJ025 プロパティ
        /// <summary>
        /// 味方P_素因指定攻撃力ステータス発生プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ025;
        #endregion _CalcJ025
        #region _CalcJ026 プロパティ
        /// <summary>
        /// 味方P_素因指定攻撃力ステータス発生プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ026;
        #endregion _CalcJ026
        #region _CalcJ027 プロパティ
        /// <summary>
        /// 味方P_素因指定攻撃力ステータス発生プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ027;
        #endregion _CalcJ027
        #region _CalcJ027_2 プロパティ
        /// <summary>
        /// 味方P_素因指定攻撃力ステータス發生プロパティ計算値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ027_2;
        #endregion _CalcJ027_2
        #region _CalcJ028 プロパティ
        /// <summary>
        /// 味方P_素因指定防御力ステータス発生プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ028;
        #endregion _CalcJ028
        #region _CalcJ028_2 プロパティ
        /// <summary>
        /// 味方P_素因指定防御力ステータス發生プロパティ計算値
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ028_2;
        #endregion _CalcJ028_2
        #region _CalcJ027028　プロパティ
        /// <summary>
        /// 味方P_素因指定攻撃力防御力ステータス発生プロパティ、ステータス值調整
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ027028;
        #endregion _CalcJ027028
        #region _CalcJ029 プロパティ
        /// <summary>
        /// 味方P_範囲素因指定物理回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ029;
        #endregion _CalcJ029
        #region _CalcJ030 プロパティ
        /// <summary>
        /// 味方P_範囲素因指定魔法回復発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ030;
        #endregion _CalcJ030
        #region _CalcJ031 プロパティ
        /// <summary>
        /// 味方P_素因指定回復支援発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ031;
        #endregion _CalcJ031
        #region _CalcJ032 プロパティ
        /// <summary>
        /// 味方P_対象素因指定回復支援発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ032;
        #endregion _CalcJ032
        #region _CalcJ033 プロパティ
        /// <summary>
        /// 味方P_素因指定回復支援発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ033;
        #endregion _CalcJ033
        #region _CalcJ034 プロパティ
        /// <summary>
        /// 味方P_対象素因指定回復支援発動プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcJ034;
        #endregion _CalcJ034

        #region _CalcKSpecial プロパティ
        /// <summary>
        /// 特殊効果プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcKSpecial;
        #endregion _CalcKSpecial

        #region _CalcLTribe プロパティ
        /// <summary>
        /// 部族パターンL,主スキル付与
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcLTribe;
        #endregion _CalcLTribe

        #region _CalcL1 プロパティ
        /// <summary>
        /// パターンLで使う変数
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcL1;
        #endregion  _CalcL1

        #region _CalcL030 プロパティ
        /// <summary>
        /// 行動元素でステータス補正を付与
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcL030;
        #endregion  _CalcL030
        #region _CalcL03Status プロパティ
        /// <summary>
        /// 行動元素でステータス補正を付与
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcL03Status;
        #endregion  _CalcL03Status
        #region _CalcLDivine プロパティ

        /// <summary>
        /// 種族コード記録プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcLDivine;
        #endregion  _CalcLDivine
        #region _CalcL04Status プロパティ
        /// <summary>
        /// ステータスに固定値を調整
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcL04Status;
        #endregion  _CalcL04Status

        #region _CalcMTribe プロパティ
        /// <summary>
        /// 部族パターンM,パーティスキル付与
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcMTribe;
        #endregion _CalcMTribe

        #region _CalcM1　プロパティ
        /// <summary>
        /// パターンMで使う変数
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM1;
        #endregion _CalcM1

        #region _CalcM030 プロパティ
        /// <summary>
        /// 行動元素でステータス補正を付与
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM030;
        #endregion _CalcM030
        #region _CalcM03Status プロパティ
        /// <summary>
        /// 行動元素でステータス補正値を保存する
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM03Status;
        #endregion _CalcM03Status
        #region _CalcMDivine プロパティ
        /// <summary>
        /// 種族補正

        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcMDivine;
        #endregion _CalcMDivine



        #region _CalcM046 プロパティ
        /// <summary>
        /// 攻撃対象防御力追加属性ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM046;
        #endregion _CalcM046
        #region _CalcM047 プロパティ
        /// <summary>
        /// 攻撃対象念力追加属性ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM047;
        #endregion _CalcM047
        #region _CalcM048 プロパティ
        /// <summary>
        /// 攻撃側破壊力追加属性ダメージ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM048;
        #endregion _CalcM048
        #region _CalcM049 プロパティ
        /// <summary>
        /// 吸収不可属性送りダメージ作戦
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM049;
        #endregion _CalcM049
        #region _CalcM050 プロパティ
        /// <summary>
        /// 魔法防御系特性を付与したキャラクターの防御値をステータスに加算する
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM050;
        #endregion _CalcM050
        #region _CalcM051 プロパティ
        /// <summary>
        /// 物理防御系特性を付与したキャラクターの防御値をステータスに加算する
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM051;
        #endregion _CalcM051
        #region _CalcM052 プロパティ
        /// <summary>
        /// 平和協力特性
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM052;
        #endregion _CalcM052
        #region _CalcM053 プロパティ
        /// <summary>
        /// 勇敢協力特性
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM053;
        #endregion _CalcM053

        #region _CalcM060 プロパティ
        /// <summary>
        /// 位置取り固定_攻撃ステータス
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM060;
        #endregion _CalcM060
        #region _CalcM061 プロパティ
        /// <summary>
        /// 位置取り固定_防御ステータス
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM061;
        #endregion _CalcM061
        #region _CalcM062 プロパティ
        /// <summary>
        /// 味方攻撃側移動抵抗_攻撃ステータス
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM062;
        #endregion _CalcM062
        #region _CalcM063 プロパティ
        /// <summary>
        /// 味方攻撃側移動抵抗_防御ステータス
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcM063;
        #endregion _CalcM063

        #region _CalcNTribe プロパティ
        /// <summary>
        /// 部族パターンN,属性付与
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcNTribe;
        #endregion _CalcNTribe

        #region _CalcN1 プロパティ
        /// <summary>
        /// パターンNで使う変数
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcN1;
        #endregion _CalcN1
        #region _CalcN030 プロパティ
        /// <summary>
        /// 行動元素でステータス補正を付与
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcN030;
        #endregion _CalcN030
        #region _CalcN03Status プロパティ
        /// <summary>
        /// 行動元素でステータス補正値を保存する
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcN03Status;
        #endregion _CalcN03Status
        #region _CalcNDivine プロパティ
        /// <summary>
        /// 種族補正
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcNDivine;
        #endregion _CalcNDivine

        #region _CalcO001 プロパティ
        /// <summary>
        /// 吸収ブロック状態異常判定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcO001;
        #endregion  _CalcO001
        #region _CalcO002 プロパティ
        /// <summary>
        /// 吸収ブロック状態異常判定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcO002;
        #endregion  _CalcO002
        #region _CalcO003 プロパティ
        /// <summary>
        /// 吸収ブロック状態異常判定（状態異常素因判定込み）
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcO003;
        #endregion  _CalcO003 
        #region _CalcO003_2 プロパティ
        /// <summary>
        /// 吸収ブロック状態異常判定（状態異常素因判定込み）ブロック対象特定番号
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcO003_2;
        #endregion  _CalcO003_2
        #region _CalcO004プロパティ
        /// <summary>
        /// 吸収不可状態異常判定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcO004;
        #endregion  _CalcO004

        #region _CalcP001 プロパティ
        /// <summary>
        /// 与ダメージ軽減プロパティ_万能軽減
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcP001;
        #endregion _CalcP001
        #region _CalcP002 プロパティ
        /// <summary>
        /// 与ダメージ軽減プロパティ_素因指定軽減
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcP002;
        #endregion _CalcP002
        #region _CalcP010 プロパティ
        /// <summary>
        /// 与ダメージ軽減プロパティ_依存式算出
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcP010;
        #endregion _CalcP010

        #region _CalcQ001 プロパティ
        /// <summary>
        /// 割合依存追加ダメージ判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcQ001;
        #endregion _CalcQ001
        #region _CalcQ002 プロパティ
        /// <summary>
        /// 味方P_割礼依存追加ダメージ判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcQ002;
        #endregion _CalcQ002

        #region _CalcR001 プロパティ
        /// <summary>
        /// ダメージ吸収プロパティ_パターンR
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcR001;
        #endregion _CalcR001
        #region _CalcR002 プロパティ
        /// <summary>
        /// 味方P_ダメージ吸収発動種別
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcR002;
        #endregion _CalcR002
        #region _CalcR003 プロパティ
        /// <summary>
        /// 本吸収判定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcR003;
        #endregion _CalcR003
        #region _CalcR004 プロパティ
        /// <summary>
        /// 魂吸収判定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcR004;
        #endregion _CalcR004
        #region _CalcR005 プロパティ
        /// <summary>
        /// 命吸収判定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcR005;
        #endregion _CalcR005
        #region _CalcR006 プロパティ
        /// <summary>
        /// 力吸収判定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcR006;
        #endregion _CalcR006

        #region _CalcSStatus プロパティ
        /// <summary>
        /// 味方P_次回ターンステータス補正保存
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcSStatus;
        #endregion _CalcSStatus

        #region _CalcT001 プロパティ
        /// <summary>
        /// 魔法無効素因指定プロパティ_パターンT
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcT001;
        #endregion _CalcT001
        #region _CalcT002 プロパティ
        /// <summary>
        /// バフ無効素因指定プロパティ_パターンT
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcT002;
        #endregion _CalcT002
        #region _CalcT003 プロパティ
        /// <summary>
        /// デバフ無効素因指定プロパティ_パターンT
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcT003;
        #endregion _CalcT003
        #region _CalcT004 プロパティ
        /// <summary>
        /// 状態異常無効素因指定プロパティ_パターンT
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcT004;
        #endregion _CalcT004

        #region _CalcX001 プロパティ
        /// <summary>
        /// 追加ダメージ判定プロパティ_本番時消費変数変数検知
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcX001;
        #endregion _CalcX001
        #region _CalcX002 プロパティ
        /// <summary>
        /// 追加ダメージ判定プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcX002;
        #endregion _CalcX002
        #region _CalcX003 プロパティ
        /// <summary>
        /// 特殊効果プロパティ_本番時消費変数変数検知
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcX003;
        #endregion _CalcX003
        #region _CalcX004 プロパティ
        /// <summary>
        /// ダメージ回復判定プロパティ_本番時消費変数変数検知
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcX004;
        #endregion _CalcX004
        #region _CalcX005 プロパティ
        /// <summary>
        /// 回復支援ブロック判定プロパティ_本番時消費変数変数検知
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcX005;
        #endregion _CalcX005
        #region _CalcX006 プロパティ
        /// <summary>
        /// 支援追加判定プロパティ_本番時消費変数変数検知
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcX006;
        #endregion _CalcX006

        #region _CalcY001 
        /// <summary>
        /// 味方P_割礼依存追加ダメージ判定プロパティ 割礼取り扱う補正方針
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcY001;
        #endregion _CalcY001

        #region _CalcZ001  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ001;
        #endregion _CalcZ001
        #region _CalcZ002  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ002;
        #endregion _CalcZ002
        #region _CalcZ003  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ003;
        #endregion _CalcZ003
        #region _CalcZ004  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ004;
        #endregion _CalcZ004
        #region _CalcZ005  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ005;
        #endregion _CalcZ005
        #region _CalcZ006  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ006;
        #endregion _CalcZ006
        #region _CalcZ007  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ007;
        #endregion _CalcZ007
        #region _CalcZ008  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ008;
        #endregion _CalcZ008

        #region _CalcZ009  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ009;
        #endregion _CalcZ009
        #region _CalcZ010  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ010;
        #endregion _CalcZ010
        #region _CalcZ011  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ011;
        #endregion _CalcZ011
        #region _CalcZ012  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ012;
        #endregion _CalcZ012
        #region _CalcZ013  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ013;
        #endregion _CalcZ013
        #region _CalcZ014  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ014;
        #endregion _CalcZ014
        #region _CalcZ015  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ015;
        #endregion _CalcZ015
        #region _CalcZ016  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ016;
        #endregion _CalcZ016
        #region _CalcZ017  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ017;
        #endregion _CalcZ017
        #region _CalcZ018  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ018;
        #endregion _CalcZ018
        #region _CalcZ019  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ019;
        #endregion _CalcZ019
        #region _CalcZ020  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ020;
        #endregion _CalcZ020
        #region _CalcZ021  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ021;
        #endregion _CalcZ021
        #region _CalcZ022  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ022;
        #endregion _CalcZ022
        #region _CalcZ023  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ023;
        #endregion _CalcZ023
        #region _CalcZ024  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ024;
        #endregion _CalcZ024


        #region _CalcZ025  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ025;
        #endregion _CalcZ025
        #region _CalcZ026  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ026;
        #endregion _CalcZ026
        #region _CalcZ027  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ027;
        #endregion _CalcZ027
        #region _CalcZ028  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ028;
        #endregion _CalcZ028
        #region _CalcZ029  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ029;
        #endregion _CalcZ029
        #region _CalcZ030  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ030;
        #endregion _CalcZ030
        #region _CalcZ031  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ031;
        #endregion _CalcZ031
        #region _CalcZ032  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ032;
        #endregion _CalcZ032
        #region _CalcZ033  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ033;
        #endregion _CalcZ033
        #region _CalcZ034  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ034;
        #endregion _CalcZ034
        #region _CalcZ035  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ035;
        #endregion _CalcZ035
        #region _CalcZ036  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ036;
        #endregion _CalcZ036
        #region _CalcZ037  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ037;
        #endregion _CalcZ037
        #region _CalcZ038  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ038;
        #endregion _CalcZ038
        #region _CalcZ039  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ039;
        #endregion _CalcZ039
        #region _CalcZ040  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ040;
        #endregion _CalcZ040
        #region _CalcZ041  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ041;
        #endregion _CalcZ041
        #region _CalcZ042  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ042;
        #endregion _CalcZ042
        #region _CalcZ043  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ043;
        #endregion _CalcZ043
        #region _CalcZ044  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ044;
        #endregion _CalcZ044
        #region _CalcZ045  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ045;
        #endregion _CalcZ045
        #region _CalcZ046  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ046;
        #endregion _CalcZ046
        #region _CalcZ047  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ047;
        #endregion _CalcZ047
        #region _CalcZ048  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ048;
        #endregion _CalcZ048
        #region _CalcZ049  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ049;
        #endregion _CalcZ049
        #region _CalcZ050  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ050;
        #endregion _CalcZ050
        #region _CalcZ051  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ051;
        #endregion _CalcZ051
        #region _CalcZ052  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ052;
        #endregion _CalcZ052
        #region _CalcZ053  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ053;
        #endregion _CalcZ053
        #region _CalcZ054  プロパティ
        /// <summary>
        /// 対象素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ054;
        #endregion _CalcZ054
        #region _CalcZ055  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ055;
        #endregion _CalcZ055
        #region _CalcZ056  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ056;
        #endregion _CalcZ056
        #region _CalcZ057  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ057;
        #endregion _CalcZ057
        #region _CalcZ058  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ058;
        #endregion _CalcZ058
        #region _CalcZ059  プロパティ
        /// <summary>
        /// 素因指定
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcZ059;
        #endregion _CalcZ059

        #region _CalcTCS000 プロパティ
        /// <summary>
        /// パターンTCS000で使う変数
        /// 死亡時状態異常付与パターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS000;
        #endregion  _CalcTCS000
        #region _CalcTCS010 プロパティ
        /// <summary>
        /// パターンTCS010
        /// 死亡時状態異常治癒パターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS010;
        #endregion  _CalcTCS010
        #region _CalcTCS011 プロパティ
        /// <summary>
        /// パターンTCS011
        /// 死亡時状態異常治癒パターン。素因込み無視
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS011;
        #endregion  _CalcTCS011

        #region _CalcTCSTribe プロパティ
        /// <summary>
        /// パターンTCS011で使う変数
        /// 死亡時部族バフ付与パターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCSTribe;
        #endregion  _CalcTCSTribe

        #region _CalcTCS040 プロパティ
        /// <summary>
        /// パターンTCS040
        /// 死亡時威圧パターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS040;
        #endregion  _CalcTCS040
        #region _CalcTCS050 プロパティ
        /// <summary>
        /// パターンTCS050で使う変数
        /// 死亡時バフパターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS050;
        #endregion  _CalcTCS050
        #region _CalcTCS051 プロパティ
        /// <summary>
        /// パターンTCS051で使う変数
        /// 死亡時バフパターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS051;
        #endregion  _CalcTCS051
        #region _CalcTCS052 プロパティ
        /// <summary>
        /// パターンTCS052で使う変数
        /// 死亡時バフパターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS052;
        #endregion  _CalcTCS052

        #region _CalcTCS060 プロパティ
        /// <summary>
        /// パターンTCS060
        /// 死亡時デバフパターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS060;
        #endregion  _CalcTCS060
        #region _CalcTCS061 プロパティ
        /// <summary>
        /// パターンTCS061
        /// 死亡時デバフパターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS061;
        #endregion  _CalcTCS061
        #region _CalcTCS062 プロパティ
        /// <summary>
        /// パターンTCS062
        /// 死亡時デバフパターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS062;
        #endregion  _CalcTCS062
        #region _CalcTCS063 プロパティ
        /// <summary>
        /// パターンTCS063
        /// 死亡時デバフパターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS063;
        #endregion _CalcTCS063
        #region _CalcTCS064 プロパティ
        /// <summary>
        /// パターンTCS064
        /// 死亡時デバフパターン。パターンEより素因振り分け取得
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS064;
        #endregion  _CalcTCS064
        #region _CalcTCS065 プロパティ
        /// <summary>
        /// パターンTCS065
        /// 死亡時デバフパターン。パターンB
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS065;
        #endregion  _CalcTCS065
        #region _CalcTCS066 プロパティ
        /// <summary>
        /// パターンTCS066
        /// 死亡時デバフパターン。２パターン素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS066;
        #endregion  _CalcTCS066

        #region _CalcTCS070 プロパティ
        /// <summary>
        /// パターンTCS070
        /// 死亡時特殊パターン。素因込み
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS070;
        #endregion  _CalcTCS070
        #region _CalcTCS071 プロパティ
        /// <summary>
        /// パターンTCS071
        /// 死亡時特殊パターン。素因込み無視
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS071;
        #endregion  _CalcTCS071
        #region _CalcTCS080 プロパティ
        /// <summary>
        /// パターンTCS080
        /// 味方P復活判定。
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS080;
        #endregion  _CalcTCS080
        #region _CalcTCSStatusUp プロパティ
        /// <summary>
        /// パターンTCSStatusUp
        /// 味方Pバフ判定。
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCSStatusUp;
        #endregion  _CalcTCSStatusUp
        #region _CalcTCSStatusDown プロパティ
        /// <summary>
        /// パターンTCSStatusDown
        /// 味方Pデバフ判定。
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCSStatusDown;
        #endregion  _CalcTCSStatusDown

        #region _CalcTCS100 プロパティ
        /// <summary>
        /// パターンT100 味方素因性プロパティ_素因特性調査
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS100;
        #endregion  _CalcTCS100
        #region _CalcTCS101 プロパティ
        /// <summary>
        /// パターンT101 味方素因性プロパティ_性格判定調査
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcTCS101;
        #endregion  _CalcTCS101

        #region _CalcH101 プロパティ
        /// <summary>
        /// H系対象判定特性_味方
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH101;
        #endregion _CalcH101
        #region _CalcH103 プロパティ
        /// <summary>
        /// 味方P_素因指定物理回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH103;
        #endregion _CalcH103
        #region _CalcH104 プロパティ
        /// <summary>
        /// 味方P_対象素因指定物理回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH104;
        #endregion _CalcH104
        #region _CalcH105 プロパティ
        /// <summary>
        /// 味方P_素因指定魔法回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH105;
        #endregion _CalcH105
        #region _CalcH106 プロパティ
        /// <summary>
        /// 味方P_対象素因指定魔法回復発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH106;
        #endregion _CalcH106
        #region _CalcH107 プロパティ
        /// <summary>
        /// 味方P_素因指定回復支援発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH107;
        #endregion _CalcH107
        #region _CalcH108 プロパティ
        /// <summary>
        /// 味方P_対象素因指定回復支援発動プロパティ_パターンH
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH108;
        #endregion _CalcH108
        #region _CalcH10Status プロパティ
        /// <summary>
        /// 味方Pパターン10_H用
        /// ステータス保存場所
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH10Status;
        #endregion _CalcH10Status
        #region _CalcH114 プロパティ
        /// <summary>
        /// 味方P_素因指定回復支援発動特性調整
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH114;
        #endregion _CalcH114
        #region _CalcH115 プロパティ
        /// <summary>
        /// 味方P_素因指定回復支援発動特性プロパティ
        /// </summary>
        [IgnoreDataMember]
        private List<int> _CalcH115;
        #endregion _CalcH115
    }
}
