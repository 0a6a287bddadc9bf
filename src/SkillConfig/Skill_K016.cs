/*
 * Sets up a passive skill that, when it runs, asks the battle calculator to apply a tribe-targeted
 * bonus. execCalac fetches the calculator object. If the owning division and unit pass a four-part
 * check, it calls btlCalc.SkillExecK with the label at STR_TRIBE index 15 plus power and value. It
 * returns null on every path.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UtageExtensions;
using static DataSetDef;
using DataSet;
using SkillConfig;

namespace SkillConfig
{
  [System.Serializable]
  [SkillClassSetup]
  public class Skill_K016 : SkillBase
  {
    //########## コンストラクタ ##########
    public Skill_K016() { }
    //########## 各種設定 ##########
    // [スキル名、スキルタイプ、スキル名、スキル威力、スキルPP]
    public override void setInfo()
    {
	      id = "K016"; 		//識別ID
	      type = SkillType.Passive0;		// 種別 Active0/Active1/Passive0/Passive1カード面
	      mode = SkillMode.Skill;		// 処理性質 SkillMode.Job/Skill/Weapon/Armor/Costume
	      name = "毒性特攻";		// 名称
	      // power is 0 here, and SkillExecK gets power as it stands at call time.
	      power = 0;		// 効果量（沸点など複数ある場合は優先度最大の値）
	      hierarchy = Hierarchy;		// 判定優先度
	      timing = SkillTiming.計算;		// スキル発動タイミング
	      comment = "種族属性「毒」を持つ敵に、スキル値ｘ100％の特効ダメージを付与。";		// 効果解説文

	      // 使用カウント（ i に何値をセットしても、変更不可の固定値となるはず・・・）
	      count = MAXCOUNT;		// セットアップ時に指定

	      // 色相 判定関係（DataTableRead.csでも）
	      // 0：黒），1：白、2：赤、3：黄、4：青、5：緑、6：紫、7：銀）
	      dominion = -1;		// -1は未指定
	      // 配列の先頭をゼロとして，表示順を数値で指定
	      index = -1;
    }
    //########## 効果発動処理 ##########
    public override List<string> execCalac()
    {
	      // With execActive false, the calculator is neither fetched nor called.
	      if(execActive){
					// Called before the guard, on every active call, even when the unit is
					// rejected.
					GetBattleCalcObj(null);
					// SkillExecK runs only for a non-null, ENABLE division and a non-null unit
					// indexed above NONINDEX and not DEATH.
					if(divFrom != null && divFrom.ENABLE
					   && unitFrom != null && unitFrom.index > DataSetDef.NONINDEX && !unitFrom.DEATH){
		      // スキルダメージ値の計算用
		      btlCalc.SkillExecK(
		      	divFrom,
		      	unitFrom,// 確認対象師団
		      	DataSetDef.STR_TRIBE[15],//"毒",
		      	power,value);
						}
					
	      }
	      return null;
    }
  }
}
