/*
 * Defines passive skills, one class per id. Each class's setInfo fills fixed metadata, and its
 * execCalac, when the skill is active, writes the skill's effect into a skill-specific slot array
 * on the source unit's work data rather than acting on a target. Most execCalac bodies first check
 * that the source division is present and enabled and that the source unit is present, placed and
 * alive. H051 and H052 check only execActive. Some skills pass power and value as a pair through
 * DataSetDef.SetList2Val, some overwrite two slots with fixed DataSetDef limits, and H106, H114
 * and H115 also change count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
	/// <summary>
	/// H051 is a Passive0 skill with the 計算 timing. Its only runtime effect is the power/value
	/// write into CalcH051 on the source unit.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H051 : SkillBase
	{
		public Skill_H051() : base()
		{

		}

		/// <summary>
		/// Sets only constant metadata. dominion and index of -1 and a count of SkillBase.MAXCOUNT
		/// are the values every skill in this file uses, except H106, which uses its own count.
		/// </summary>
		public override void setInfo()
		{
			id = "H051";
			type = SkillBase.SkillType.Passive0;
			mode = SkillBase.SkillMode.Skill;
			name = "反撃異常";
			power = 0;
			// Copies the Hierarchy property into the hierarchy field, so it is stored with the
			// other metadata set here.
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "反撃した際に、保持している状態異常攻撃が可能となる。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Returns null on both paths, so this method never hands calculation ids back to its
		/// caller.
		/// </summary>
		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				// Only execActive guards this call, so unitFrom and its work must already be set
				// whenever the skill is active, or the dereference throws.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcH051, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H052 : SkillBase
	{
		public Skill_H052() : base()
		{

		}

		/// <summary>
		/// H052 has the same type, mode, timing and defaults as H051 and differs only in id, name,
		/// description and target array.
		/// </summary>
		public override void setInfo()
		{
			id = "H052";
			type = SkillBase.SkillType.Passive0;
			mode = SkillBase.SkillMode.Skill;
			name = "強制異常";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "攻撃時、相手の異常耐性や各種治療の効果を確率で無視する。魅了封印吸血には効果が無い。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				// Uses the same call shape as H051, with the arguments 2 and 0 and the pair
				// {power, value}, but targets CalcH052.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcH052, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H101 : SkillBase
	{
		public Skill_H101() : base()
		{

		}

		public override void setInfo()
		{
			id = "H101";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "愚者の嘘";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "レギオンを含む敵軍ユニット全てのパッシブスキル効果を基礎部分(スキルリストの0番)からスキル性能値の数だけスキル効果を消滅させる。同軍他ユニットのスキル値は加算されずに、軍団内で一番大きな値を持つ効果が発揮される。両軍が同時に所持している場合は差分で効果が現れ、所持しているユニットが死亡すると効果がなくなる。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Returns a new empty list rather than null, and the active branch adds nothing, so the
		/// result is empty in every case.
		/// </summary>
		public override List<string> execCalac()
		{
			List<string> calcid = new List<string>();
			if (this.execActive == true)
			{
			}
			return calcid;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H103 : SkillBase
	{
		public Skill_H103() : base()
		{

		}

		/// <summary>
		/// H103 starts the group of Passive2 skills, which guard execCalac more strictly than H051
		/// and H052.
		/// </summary>
		public override void setInfo()
		{
			id = "H103";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "毒化攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "攻撃した敵にスキル性能値の数だけ毒性値を与える。累計毒性値の最大は５０まで。継続効果時に現在ＨＰが毒性値％減少する。「死・毒・超」の種族を持つものには効かない。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			// Nothing is written unless all of these hold: the skill is active, the source
			// division exists and is enabled, and the source unit exists, has an index above
			// DataSetDef.NONINDEX and is not dead. The null tests come before the member reads,
			// and && short-circuits, so a null divFrom or unitFrom ends the check without an
			// exception.
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true 
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Passes power and value as a pair into CalcH103 with the same arguments as the
				// other accumulating skills.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcH103, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H104 : SkillBase
	{
		public Skill_H104() : base()
		{

		}

		public override void setInfo()
		{
			id = "H104";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "麻痺攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "攻撃した際、スキル性能値の数だけ、敵に麻痺値を与える。１回行動不能が完了した後に麻痺値は初期化される。麻痺値が２以上貯まった場合は、行動不能となり、攻撃反撃不可、設定戦術スキルの解除、庇う・前進防御・イベイドの各効果が無効化される。追加攻撃による複数回攻撃では、それぞれの効果に麻痺値がセットされる。「雷・超」の種族を持つものには効かない。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true 
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Same pair write as H103, but into CalcH104.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcH104, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				// Logs the first CalcH104 slot after the write, tagged with the unit's unique
				// value, on every call that passes the guard.
				Debug.Log(this.unitFrom.unique + ".CalcH104[0]=" + this.unitFrom.work.CalcH104[0]);
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H105 : SkillBase
	{
		public Skill_H105() : base()
		{

		}

		public override void setInfo()
		{
			id = "H105";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "呪の一撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "攻撃した対象に呪いの効果を与える。「神・超」の種族を持つものには効かない。呪いを受けたユニットは、全パラメータが10％低下し、一切のＨＰ回復効果が機能しなくなる。リカバリも不能";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Overwrites slot 0 with DataSetDef.MAX_BATTLESKILLWORK_H005 and slot 1 with
				// DataSetDef.MIN_BATTLESKILLWORK_H005 instead of adding power and value. Repeated
				// calls therefore leave the same pair, and the skill's own power and value have no
				// effect on it.
				this.unitFrom.work.CalcH105[0] = DataSetDef.MAX_BATTLESKILLWORK_H005;
				this.unitFrom.work.CalcH105[1] = DataSetDef.MIN_BATTLESKILLWORK_H005;
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H106 : SkillBase
	{
		public Skill_H106() : base()
		{

		}

		public override void setInfo()
		{
			id = "H106";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "魅了攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "対象にダメージを与えた場合、対象の敵を魅了状態にする。魅了値１で行動不能状態にし、魅了値２で味方を攻撃するようになる。ただし、攻撃側に「男または女」がついており、防御側は対になる種族属性であること。「炎・超」の種族を持つもの、スキル「勇猛果敢」を持つものには効かない。追加で魅了値1で麻痺効果、魅了値２で封印状態と同じ効果が現れる。魅了効果はラウンド終了時に自動で効果が終了する。魅了条件を満たしていない場合は、麻痺１に振り替えられる。魅了による麻痺は、麻痺無効種族や麻痺治療・絶対治療で無効化されない。";
			count = 999; //魅了の闘技場での処理がcount==999だった場合にのみ評価される
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Runs its guard like the other H1xx skills. It then does the pair write on every passing
		/// call and, separately, a one-time switch of count that depends on two flags in the unit's
		/// work data.
		/// </summary>
		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Happens before the count check and whatever count holds, so CalcH106 keeps
				// receiving the pair even after count has left 999.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcH106, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
				// count holds 999 from setInfo until this block changes it, and once it changes
				// the block is skipped. CHECK_H106_2 is tested after CHECK_H106, so it wins. Both
				// flags true gives 999 → 2 → 1. Only CHECK_H106 true gives 2. Neither true leaves
				// 999, and the check runs again on the next call.
				if(this.count == 999)
				{
					if (this.unitFrom.work.CHECK_H106 == true)
						this.count = 2;
					if (this.unitFrom.work.CHECK_H106_2 == true)
						this.count = 1;
				}
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H107 : SkillBase
	{
		public Skill_H107() : base()
		{

		}

		public override void setInfo()
		{
			id = "H107";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "封印攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "対象にダメージを与えた場合、対象の持つ継続ダメージスキル、回復スキル、状態異常治癒系スキル、リカバリ、リバイブ、戦術スキルを発動不能状態にする。「超」の種族を持つもの、スキル「勇猛果敢」を持つものには効かない。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Like H105, sets fixed limits rather than accumulating, here with the H007
				// maximum in slot 0 and minimum in slot 1.
				this.unitFrom.work.CalcH107[0] = DataSetDef.MAX_BATTLESKILLWORK_H007;
				this.unitFrom.work.CalcH107[1] = DataSetDef.MIN_BATTLESKILLWORK_H007;
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H108 : SkillBase
	{
		public Skill_H108() : base()
		{

		}

		public override void setInfo()
		{
			id = "H108";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "解除攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "攻撃した対象に、解除の効果を与える。解除を受けたユニットは、全ての強化効果（活性/指揮/布陣/特殊）による強化補正が無効化される。削減治療および絶対治療で無効化可能。「超」の属性を持つものには効かない。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Same overwrite pattern with the H008 limits, so the result does not depend on
				// power or value.
				this.unitFrom.work.CalcH108[0] = DataSetDef.MAX_BATTLESKILLWORK_H008;
				this.unitFrom.work.CalcH108[1] = DataSetDef.MIN_BATTLESKILLWORK_H008;
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H109 : SkillBase
	{
		public Skill_H109() : base()
		{

		}

		public override void setInfo()
		{
			id = "H109";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "攻撃削減";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "対象の攻撃（POW）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// H109 to H112 all write into the single CalcH10Status array and differ only in
				// the start argument: 0 here, then 2, 4 and 6. Each skill's pair therefore goes to
				// its own offset, and changing one offset can overlap another skill's slots.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcH10Status, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H110 : SkillBase
	{
		public Skill_H110() : base()
		{

		}

		public override void setInfo()
		{
			id = "H110";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "防御削減";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "対象の防御（DEF）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Start offset 2 within CalcH10Status, the slot after H109's pair.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcH10Status, 2, 2, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H111 : SkillBase
	{
		public Skill_H111() : base()
		{

		}

		public override void setInfo()
		{
			id = "H111";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "速度削減";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "対象の速度（SPD）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Start offset 4 within CalcH10Status.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcH10Status, 2, 4, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H112 : SkillBase
	{
		public Skill_H112() : base()
		{

		}

		public override void setInfo()
		{
			id = "H112";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "知力削減";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "対象の知力（WIS）を性能値の数だけ減少させる。能力値の最低は１。種族「超」は効かない。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Start offset 6 within CalcH10Status, the last of the four offsets.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcH10Status, 2, 6, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H114 : SkillBase
	{
		public Skill_H114() : base()
		{

		}

		public override void setInfo()
		{
			id = "H114";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "凍結攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "攻撃した際にスキル値％の確率で、凍結を付与する。「氷・超」の種族を持つものには効かない。凍結されたユニットは２ラウンドの間45％の確率で行動不能。継続効果時に効果が残っていた場合、現在HPの10％を継続ダメージとして与える。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Puts the fixed DataSetDef.RATE_BATTLESKILLWORK_H114 rate into slot 0, ignoring
				// power and value, then caps count at 2. A count above 2 becomes 2, and 2 or less
				// is left alone. Because setInfo starts count at MAXCOUNT, the first passing call
				// lowers it to 2 whenever MAXCOUNT is larger.
				this.unitFrom.work.CalcH114[0] = DataSetDef.RATE_BATTLESKILLWORK_H114;
				if (this.count > 2) this.count = 2;
			}
			return null;
		}
	}

	[System.Serializable]
	[SkillClassSetup]
	public class Skill_H115 : SkillBase
	{
		public Skill_H115() : base()
		{

		}

		public override void setInfo()
		{
			id = "H115";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "停止攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "攻撃した際にスキル値％の確率で、停止を付与する。停止状態のユニットは２ラウンドの間85％の確率で行動不能となる。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true && this.divFrom != null && this.divFrom.ENABLE == true
				&& this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX && this.unitFrom.DEATH == false)
			{
				// Same as H114, with the H115 rate constant and the same cap of 2 on count.
				this.unitFrom.work.CalcH115[0] = DataSetDef.RATE_BATTLESKILLWORK_H115;
				if (this.count > 2) this.count = 2;
			}
			return null;
		}
	}
}
