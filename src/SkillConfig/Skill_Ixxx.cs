/*
 * Defines further passive skills following the same pattern: setInfo fills constant metadata, and
 * execCalac, when execActive is set, adds the skill's power and value into a matching CalcIxxx
 * array on the source unit's work data through DataSetDef.SetList2Val. I001 to I004, I011 and I012
 * have empty active branches, so their execCalac changes nothing. None of these bodies checks the
 * division, the unit index or death. I014 to I017 and I019 return early on a null unitFrom, while
 * I005, I010, I013 and I018 dereference it directly. All return null except I003 and I004, which
 * return an empty list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
	//I001
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I001 : SkillBase
	{
		public Skill_I001() : base()
		{

		}

		/// <summary>
		/// I001 to I004 share the Passive0 type and ラウンド timing and differ only in id, name and
		/// description text; none of them writes work data.
		/// </summary>
		public override void setInfo()
		{
			id = "I001";
			type = SkillBase.SkillType.Passive0;
			mode = SkillBase.SkillMode.Skill;
			name = "貫通攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド;
			comment = "前後２体に攻撃を行う。ターゲットからのみ反撃を受ける。ターゲット以外へのダメージは半減。フォース上昇は１体分のみ。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// The active branch is empty, so the method has no side effect and returns null either
		/// way.
		/// </summary>
		public override List<string> execCalac()
		{
			// 貫通攻撃が発動ラウンドのとき
			if (this.execActive == true)
			{
			}
			return null;
		}
	}

	//I002
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I002 : SkillBase
	{
		public Skill_I002() : base()
		{

		}

		public override void setInfo()
		{
			id = "I002";
			type = SkillBase.SkillType.Passive0;
			mode = SkillBase.SkillMode.Skill;
			name = "扇形攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド;
			comment = "同列３体に攻撃を行う。ターゲットからのみ反撃を受ける。ターゲット以外へのダメージは半減。フォース上昇は１体分のみ。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
			}
			return null;
		}
	}


	//I003
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I003 : SkillBase
	{
		public Skill_I003() : base()
		{

		}

		public override void setInfo()
		{
			id = "I003";
			type = SkillBase.SkillType.Passive0;
			mode = SkillBase.SkillMode.Skill;
			name = "十字攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド;
			comment = "同列前後４体に攻撃。ターゲットからのみ反撃を受ける。ターゲット以外へのダメージは半減。フォース上昇は１体分のみ。追加対象の範囲は、貫通無効や扇形無効それぞれの効果で無効化される。※貫通無効と扇形無効を両方持てば、十字攻撃を無効化できる。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Builds and returns an empty list instead of null, as I004 does, unlike I001 and I002.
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


	//I004
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I004 : SkillBase
	{
		public Skill_I004() : base()
		{

		}

		public override void setInfo()
		{
			id = "I004";
			type = SkillBase.SkillType.Passive0;
			mode = SkillBase.SkillMode.Skill;
			name = "全域攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド;
			comment = "敵軍６体に攻撃する。ターゲットからのみ反撃を受ける。ターゲット以外へのダメージは半減。フォース上昇は１体分のみ。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Like I003, the returned list is never filled, so callers always receive an empty list.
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


	//I005
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I005 : SkillBase
	{
		public Skill_I005() : base()
		{

		}

		public override void setInfo()
		{
			id = "I005";
			type = SkillBase.SkillType.Passive0;
			mode = SkillBase.SkillMode.Skill;
			name = "軍団攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド;
			comment = "レギオンに対し全域攻撃を行う。全域無効では無効化できない。スキル値にて攻撃対象となる師団数が変化する。最大３。ダメージ量はターゲット半減・巻込1/4に軽減される。ターゲットからのみ反撃を受ける。フォース上昇は１体分のみ。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Dereferences unitFrom.work without a null check, so unitFrom must be set whenever
		/// execActive is true.
		/// </summary>
		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				// Writes the power/value pair into CalcI005 at start 0; no limit on the number of
				// targets is applied in this method.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcI005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	//I010
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I010 : SkillBase
	{
		public Skill_I010() : base()
		{

		}

		public override void setInfo()
		{
			id = "I010";
			type = SkillBase.SkillType.Passive1;
			mode = SkillBase.SkillMode.Skill;
			name = "側面攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド;
			comment = "防御布陣を無視して後列の敵も攻撃できるが、反撃も受ける。また、同時に遠隔攻撃を所持していれば、スキル値％の敵イベイドの発生確率を抑えることができる。この攻撃による反撃には敵軍フォースゲージが加算されず、スキル値分のフォース値を削減する。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// I010 is Passive1 at ラウンド timing and, unlike I011 and I012, records its pair.
		/// </summary>
		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				// Stores only the power/value pair into CalcI010; no other skill the unit holds is
				// consulted here.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcI010, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	//I011
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I011 : SkillBase
	{
		public Skill_I011() : base()
		{

		}

		public override void setInfo()
		{
			id = "I011";
			type = SkillBase.SkillType.Passive1;
			mode = SkillBase.SkillMode.Skill;
			name = "遠隔攻撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド;
			comment = "防御布陣を無視して後列攻撃できる（この効果は、夜戦時の【夜戦適応】や【種族属性：夜】を所持していない限り無効となる）。昼夜問わず反撃は受けない。【遠隔反撃】所持者を攻撃した場合、反撃を受ける。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// Empty active branch, so I011 contributes nothing through this method.
		/// </summary>
		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
			}
			return null;
		}
	}

	//I012
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I012 : SkillBase
	{
		public Skill_I012() : base()
		{

		}

		/// <summary>
		/// I012 uses the 計算 timing, unlike I011, which uses ラウンド; its execCalac is equally empty.
		/// </summary>
		public override void setInfo()
		{
			id = "I012";
			type = SkillBase.SkillType.Passive1;
			mode = SkillBase.SkillMode.Skill;
			name = "遠隔反撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "遠隔攻撃と同様の効果を持ち、かつ遠隔攻撃に対して反撃もできるようになる。また、この反撃は遠隔属性を持つので、イベイドで回避される。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
			}
			return null;
		}
	}

	//I013
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I013 : SkillBase
	{
		public Skill_I013() : base()
		{

		}

		public override void setInfo()
		{
			id = "I013";
			type = SkillBase.SkillType.Passive0;
			mode = SkillBase.SkillMode.Skill;
			name = "確率追撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド;
			comment = "(スキル値÷100)回の確率で、独立した複数回攻撃を行う。スキル値が250の場合、通常の攻撃＋2回の確定追加攻撃＋50％の確率で3回目の追加攻撃を行う";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				// Stores the raw power/value pair into CalcI013; no split of the value into
				// hundreds or remainder is computed here.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcI013, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	//I014
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I014 : SkillBase
	{
		public Skill_I014() : base()
		{

		}

		public override void setInfo()
		{
			id = "I014";
			type = SkillBase.SkillType.Passive1;
			mode = SkillBase.SkillMode.Skill;
			name = "必殺増加";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "クリティカル率がスキル性能値の分だけ増加される。反撃可。必殺増加なしでのクリティカル上限率は５０％、必殺増加ありのクリティカル率上限は７５％）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// I014 to I017 and I019 share this shape: return null early when unitFrom is missing,
		/// otherwise write the pair into their own array.
		/// </summary>
		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				// A missing source unit gives the same null result as the inactive path, so the
				// skill is skipped without an error.
				if (this.unitFrom == null) return null;
				DataSetDef.SetList2Val(this.unitFrom.work.CalcI014, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}


	//I015
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I015 : SkillBase
	{
		public Skill_I015() : base()
		{

		}

		public override void setInfo()
		{
			id = "I015";
			type = SkillBase.SkillType.Passive1;
			mode = SkillBase.SkillMode.Skill;
			name = "反撃倍加";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "スキル値ｘ100％の反撃ダメージを与える。反撃時のみ効果適用。※反撃倍加１＝ダメージ値＋１００％=2倍 / 反撃倍加３＝ダメージ値＋３００％=４倍";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				if (this.unitFrom == null) return null;
				// Same early return and pair write as I014, targeting CalcI015.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcI015, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}


	//I016
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I016 : SkillBase
	{
		public Skill_I016() : base()
		{

		}

		public override void setInfo()
		{
			id = "I016";
			type = SkillBase.SkillType.Passive1;
			mode = SkillBase.SkillMode.Skill;
			name = "次元斬撃";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "遠隔攻撃およびスキル値分のパリングと同等の特性を持ち、敵のパリング・竜鱗守護による防御効果を無視してダメージを与える事が出来る。また、敵の防御力をスキル値％分減算してダメージ計算を行う。遠隔特性のため、イベイドを無効化することはできない。※次元斬撃の遠隔能力は遠隔無効で無効化できない(遠隔の夜間特性も無効)。また、カブト割の効果はカブト割(I012)とは別に計算を行う。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				if (this.unitFrom == null) return null;
				// Guarded like I014; the pair goes to CalcI016 at start 0.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcI016, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}


	//I017
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I017 : SkillBase
	{
		public Skill_I017() : base()
		{

		}

		public override void setInfo()
		{
			id = "I017";
			type = SkillBase.SkillType.Passive1;
			mode = SkillBase.SkillMode.Skill;
			name = "致命必殺";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "クリティカル時に、敵の防御数値を75％にして計算を行い、ダメージをスキル性能値％上乗せする。反撃可。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				if (this.unitFrom == null) return null;
				// Guarded like I014; writes into CalcI017.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcI017, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	//I018
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I018 : SkillBase
	{
		public Skill_I018() : base()
		{

		}

		public override void setInfo()
		{
			id = "I018";
			type = SkillBase.SkillType.Passive1;
			mode = SkillBase.SkillMode.Skill;
			name = "カブト割";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.ラウンド;
			comment = "攻撃時に性能値％、敵の防御値を無視する";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				// Has no unitFrom null check, unlike I014 to I017, so it relies on the source unit
				// being set whenever the skill is active.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcI018, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}

	//I019
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_I019 : SkillBase
	{
		public Skill_I019() : base()
		{

		}

		public override void setInfo()
		{
			id = "I019";
			type = SkillBase.SkillType.Passive2;
			mode = SkillBase.SkillMode.Skill;
			name = "自決自爆";
			power = 0;
			hierarchy = this.Hierarchy;
			timing = SkillBase.SkillTiming.計算;
			comment = "攻撃または反撃をされて、ＨＰが０になった瞬間に自爆して、攻撃または反撃したユニットに対して自爆ダメージを与える。直前のＨＰのスキル値％でダメージを算出。遠隔攻撃または種族属性「炎・超」の場合、自爆ダメージは半減される。反撃可。（ターンエンドダメージでは条件を満たしても発動しない）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		/// <summary>
		/// I019 is the only Passive2 skill in this group and uses the 計算 timing.
		/// </summary>
		public override List<string> execCalac()
		{
			if (this.execActive == true)
			{
				if (this.unitFrom == null) return null;
				// Same guarded pair write as I014, into CalcI019.
				DataSetDef.SetList2Val(this.unitFrom.work.CalcI019, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
			}
			return null;
		}
	}
}
