using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UtageExtensions;
using static DataSetDef;
using SkillConfig;

namespace SkillConfig
{
  [System.Serializable]
  [SkillClassSetup]
  public class Skill_J027 : SkillBase
  {
    //########## コンストラクタ ##########
    public Skill_J027() { }
    //########## 各種設定 ##########
    // [スキル名、スキルタイプ、スキル名、スキル威力、スキルPP]
    public override void setInfo()
    {
	      id = "J027"; 		//識別ID
	      type = SkillType.Passive1;		// 種別 Active0/Active1/Passive0/Passive1カード面
	      mode = SkillMode.Skill;		// 処理性質 SkillMode.Job/Skill/Weapon/Armor/Costume
	      name = "自爆障壁";		// 名称
	      // power is 0 here, and execCalac sends power as it stands when called, so any later
	      // change to power changes the stored pair.
	      power = 0;		// 効果量（沸点など複数ある場合は優先度最大の値）
	      hierarchy = Hierarchy;		// 判定優先度
	      timing = SkillTiming.計算;		// スキル発動タイミング
	      comment = "自分への自爆ダメージをスキル性能％軽減する。自爆結界とは積算で累積。";		// 効果解説文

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
	      // An inactive skill skips all work and still returns null.
	      if(execActive){
	      	// A null unitFrom ends the call before SetList2Val, so nothing reaches CalcJ027.
	      	if(unitFrom == null) return null;// 師団所属でなければ終了
	      	// Priority slot 2, argument 0 and additive mode mean each active call adds the pair
	      	// again.
	      	DataSetDef.SetList2Val(
	      		unitFrom.work.CalcJ027,
	      		2,// 格納先配列の優先度数値が2の場所を加算する。
	      		0,
	      		DataSetDef.ENUM_SETPOWVAL.加算,
	      		new int[2]{ power, value }	// 計算式により算出された割合値が代入されている
	      		);
	      }
	      return null;
    }
  }
}
