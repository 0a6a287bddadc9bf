/*
 * Defines skill classes that derive from SkillBase. Each class uses setInfo to fill its fixed
 * descriptive fields and execCalac to apply its effect through the battle calculator btlCalc.
 * Every execCalac does nothing and returns an empty list unless execActive is true. When it runs,
 * it calls GetBattleCalcObj before it touches btlCalc. Skill_TCS200 returns the string from
 * ResetRound. Skills U001 to U034 apply one call to divFrom at full power, then look up the
 * caster's division in divTo and, if the index is valid, apply a matching call to that entry at
 * half power.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// The only skill in this file with type Active0. Its execCalac is also the only one whose
	/// returned list can hold an entry.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS200 : SkillBase
	{
		/// <summary>
		/// Assigns this skill's identity and settings. Only power is read back by an execCalac in
		/// this file, and this skill's execCalac does not read it. Count is set to MAXCOUNT, and
		/// dominion and index are both set to -1, the same as every other skill here.
		/// </summary>
		public override void setInfo()
		{
			id = "TCS200";
			type = SkillType.Active0;
			mode = SkillMode.Skill;
			name = "Ｒ終了";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.チャージ後即発動;
			comment = "発動時以降、ラウンド戦闘の行動順をリセットして次のラウンドへ進む。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

	    /// <summary>
	    /// Produces at most one message. When execActive is false, the list comes back empty and
	    /// the round is left untouched.
	    /// </summary>
	    public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)        // アクティブスキルだったら
	        {
	            // Runs first so that btlCalc is obtained before ResetRound is called on it. Every
	            // other execCalac in this file uses the same order.
	            GetBattleCalcObj();
	            // The string that ResetRound returns is added unchanged, so callers that read the
	            // list get exactly one entry for each active run.
	            ret.Add(btlCalc.ResetRound());
	        }
	        return ret;
	    }
    }

	#region "パッシブ系スキル"
	//--------------------------------------------------------------------------------
    // 複数系スキル

	[Serializable]
	[SkillClassSetup]
	public class Skill_U001 : SkillBase
	{
		/// <summary>
		/// Same settings layout as Skill_TCS200 except type Passive0 and timing オール. Power starts
		/// at 0, so both calls in execCalac receive 0 unless power is changed after setInfo.
		/// </summary>
		public override void setInfo()
		{
			id = "U001";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "男性支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体の』効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		/// <summary>
		/// Applies a tribe-filtered effect in two steps. The first targets divFrom at full power.
		/// The second targets the divTo entry found for the caster's own division, at half power.
		/// The returned list stays empty, so the effect shows only through btlCalc.
		/// </summary>
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // The enum value is cast to int and used as an index into STR_TRIBE. The order of
	            // that array must therefore line up with CharData.TRIBE, or the wrong label is
	            // passed.
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Man], power, value);
	            // Uses the caster's DIVISION, not the target's, to find which divTo entry faces
	            // it. The same idx is then used directly as the array index below.
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            // Only an index above NONINDEX is used, so a failed lookup skips the second call
	            // instead of indexing divTo with it. The first call has already happened either
	            // way.
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Half power. If power is an integer type, division truncates: power 5 gives
	                // 2, power 1 gives 0, and the starting power of 0 gives 0.
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Man], power / 2, value);
	            }
	        }
		    // Nothing is ever added to this list.
		    return ret;
	    }
	}
	

	/// <summary>
	/// Same two-step pattern as Skill_U001, using the Woman entry of STR_TRIBE for both calls.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U002 : SkillBase
	{
		public override void setInfo()
		{
			id = "U002";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "女性支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体の』効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Full power to the caster's own division, filtered by the Woman label.
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Woman], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Reaches this line only when GetDivisionLocation returned an index above
	                // NONINDEX. The same label is passed with power halved.
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Woman], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}
	

	/// <summary>
	/// Same pattern, keyed on the Human entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U003 : SkillBase
	{
		public override void setInfo()
		{
			id = "U003";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "人間支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体の』効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Human], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Half of power. With power left at 0 from setInfo, this is 0 as well.
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Human], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Devil entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U004 : SkillBase
	{
		public override void setInfo()
		{
			id = "U004";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "魔族支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体の』効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Devil], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            // Guard against a failed division lookup before divTo is indexed.
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Devil], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}
	

	/// <summary>
	/// Same pattern, keyed on the Gods entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U005 : SkillBase
	{
		public override void setInfo()
		{
			id = "U005";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "神族支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体の』効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Enum-to-index cast, so the Gods position in STR_TRIBE must match its enum value.
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Gods], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Gods], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}
	

	/// <summary>
	/// Same pattern, keyed on the Beast entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U006 : SkillBase
	{
		public override void setInfo()
		{
			id = "U006";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "獣族支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体の』効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Beast], power, value);
	            // The lookup result depends only on unitFrom.DIVISION, so every unit in the same
	            // division reaches the same divTo entry.
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Beast], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}
	

	/// <summary>
	/// Same pattern, keyed on the Trees entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U007 : SkillBase
	{
		public override void setInfo()
		{
			id = "U007";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "樹霊支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体の』効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Trees], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Second step at half the power given to divFrom.
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Trees], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}

	
	/// <summary>
	/// Same pattern, keyed on the Sea entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U008 : SkillBase
	{
		public override void setInfo()
		{
			id = "U008";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "海洋支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // First step, applied to the caster's own division regardless of whether the
	            // lookup below succeeds.
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Sea], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Sea], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Dragon entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U009 : SkillBase
	{
		public override void setInfo()
		{
			id = "U009";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "竜族支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Dragon], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            // Skips the divTo call when the division has no valid location.
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Dragon], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}

	
	/// <summary>
	/// Same pattern, keyed on the Machine entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U010 : SkillBase
	{
		public override void setInfo()
		{
			id = "U010";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "器兵支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Machine], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Half-power call on the located divTo entry, with the Machine label.
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Machine], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Corpse entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U011 : SkillBase
	{
		public override void setInfo()
		{
			id = "U011";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "死者支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Full-power call on divFrom with the Corpse label.
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Corpse], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Corpse], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Insect entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U012 : SkillBase
	{
		public override void setInfo()
		{
			id = "U012";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "蟲族支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Insect], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            // Only an index above NONINDEX reaches the divTo access.
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Insect], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Fireballs entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U013 : SkillBase
	{
		public override void setInfo()
		{
			id = "U013";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "炎霊支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Fireballs], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Power is halved for the divTo side. For example, power 8 sends 8 to divFrom
	                // and 4 here.
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Fireballs], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Thunderballs entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U014 : SkillBase
	{
		public override void setInfo()
		{
			id = "U014";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "雷霊支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Enum-to-index cast into STR_TRIBE for the Thunderballs label.
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Thunderballs], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Thunderballs], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Iceballs entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U015 : SkillBase
	{
		public override void setInfo()
		{
			id = "U015";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "氷霊支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Iceballs], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Half-power divTo call, reached only after a valid lookup.
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Iceballs], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Poison entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U016 : SkillBase
	{
		public override void setInfo()
		{
			id = "U016";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "毒性支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Full-power call on divFrom with the Poison label.
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Poison], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Poison], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Flight entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U017 : SkillBase
	{
		public override void setInfo()
		{
			id = "U017";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "飛行支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Flight], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            // Guard on the lookup result before divTo is indexed.
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Flight], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Cavally entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U018 : SkillBase
	{
		public override void setInfo()
		{
			id = "U018";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "騎士支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Full-power call on divFrom with the Cavally label.
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Cavally], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Cavally], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Night entry of STR_TRIBE.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U019 : SkillBase
	{
		public override void setInfo()
		{
			id = "U019";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "夜行支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Night], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Half-power divTo call with the Night label.
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Night], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Same pattern, keyed on the Magic entry of STR_TRIBE. It is the last of the tribe-keyed
	/// skills in this file.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U020 : SkillBase
	{
		public override void setInfo()
		{
			id = "U020";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "超越支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Full-power call on divFrom with the Magic label.
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Magic], power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.STR_TRIBE[(int)CharData.TRIBE.Magic], power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Uses the same SkillExecL1 and SkillExecN1 pair as the tribe skills, but passes
	/// DataSetDef.NULL where they pass a STR_TRIBE label.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U030 : SkillBase
	{
		public override void setInfo()
		{
			id = "U030";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "師団支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // DataSetDef.NULL takes the place of a tribe label. How SkillExecL1 handles it is
	            // decided inside btlCalc.
	            btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.NULL, power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Same NULL argument on the divTo side, at half power.
	                btlCalc.SkillExecN1(divTo[idx], unitFrom, DataSetDef.NULL, power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// Switches to the SkillExecL2 and SkillExecN2 pair, which take an integer selector instead of
	/// a label. This class passes 0. U032, U033 and U034 pass 1, 2 and 3, and that selector is
	/// their only difference.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U031 : SkillBase
	{
		public override void setInfo()
		{
			id = "U031";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "攻撃支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Selector 0 goes to SkillExecL2 at full power. The matching N2 call below must
	            // use the same selector for the two steps to agree.
	            btlCalc.SkillExecL2(divFrom, unitFrom, 0, power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Half power with the same selector 0.
	                btlCalc.SkillExecN2(divTo[idx], unitFrom, 0, power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// L2/N2 pattern with selector 1.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U032 : SkillBase
	{
		public override void setInfo()
		{
			id = "U032";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "防御支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Selector 1 at full power on divFrom.
	            btlCalc.SkillExecL2(divFrom, unitFrom, 1, power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Selector 1 at half power on the located divTo entry.
	                btlCalc.SkillExecN2(divTo[idx], unitFrom, 1, power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// L2/N2 pattern with selector 2.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U033 : SkillBase
	{
		public override void setInfo()
		{
			id = "U033";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "速度支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Selector 2 at full power on divFrom.
	            btlCalc.SkillExecL2(divFrom, unitFrom, 2, power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Selector 2 at half power, reached only after a valid division lookup.
	                btlCalc.SkillExecN2(divTo[idx], unitFrom, 2, power / 2, value);
	            }
	        }
		    return ret;
	    }
	}


	/// <summary>
	/// L2/N2 pattern with selector 3, the highest selector used in this file.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_U034 : SkillBase
	{
		public override void setInfo()
		{
			id = "U034";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "知力支配";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍師団に『男性活性』の効果と敵軍師団に『男性弱体』の効果を発動させる。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		
		public override List<string> execCalac()
	    {
	        var ret = new List<string>();
	        if (execActive)
	        {
	            GetBattleCalcObj();
	            // Selector 3 at full power on divFrom.
	            btlCalc.SkillExecL2(divFrom, unitFrom, 3, power, value);
	            var idx = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
	            if (idx > DataSetDef.NONINDEX)
	            {
	                // Selector 3 at half power. If power is an integer type, power 3 gives 1 here.
	                btlCalc.SkillExecN2(divTo[idx], unitFrom, 3, power / 2, value);
	            }
	        }
		    // Always returned empty. Like every passive skill here, its effect shows only through
		    // btlCalc.
		    return ret;
	    }
	}
	#endregion
}
