/*
 * Passive debuff skills N001 to N020, N030 and N031, each a SkillBase subclass. setInfo fills a
 * fixed record, and execCalac finds the owner's division location and hands the divTo entry at
 * that location to btlCalc. N001 to N020 call SkillExecN1 with one STR_TRIBE entry, N030 passes
 * DataSetDef.NULL in that slot, and N031 calls SkillExecN2 with 0. Each execCalac first calls
 * GetBattleCalcObj(null), because btlCalc is read right after. Each returns an empty list, even
 * when nothing was applied.
 */
namespace SkillConfig
{
    using System.Collections.Generic;

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[0]. The flow below is the pattern every later class in this
    /// file copies.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N001 : SkillBase 
    {
        public Skill_N001() : base ()  {}

        /// <summary>
        /// Fills the fixed skill record. power starts at 0, so unless it is changed after this
        /// call, execCalac passes 0 as the strength.
        /// </summary>
        public override void setInfo()
        {
            id 			= "N001";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "男性弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「男」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			// count takes MAXCOUNT, and dominion and index are both -1, the same as in every skill
			// in this document.
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            // Nothing is ever added, so callers get an empty list here, unlike the M skills, which
            // return null.
            List<string> comList = new List<string>();
            // When execActive is false, no lookup happens and the empty list is returned.
            if (execActive)
            {
				// Must come before GetDivisionLocation below, since that call is made on btlCalc.
				GetBattleCalcObj(null);
				// Location of the owner's division, which then selects the divTo entry to affect.
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// A location not above NONINDEX skips the call, so divTo is never indexed with it.
				// power and value pass through unchanged.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[0], power, value); 
			}
			// Returned whether or not SkillExecN1 ran.
			return comList;
		}
    }

	/// <summary>
	/// Tribe debuff keyed to STR_TRIBE[1]. The flow repeats N001 step for step, so a change to that
	/// flow must be copied into every class here.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N002 : SkillBase 
    {
        public Skill_N002() : base ()  {}

        public override void setInfo()
        {
            id 			= "N002";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "女性弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「女」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Example: if the owner's division sits at location 1, divTo[1] goes to
				// SkillExecN1 with STR_TRIBE[1], power and value.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[1], power, value); 
			}
			return comList;
		}
    }

	/// <summary>
	/// Tribe debuff keyed to STR_TRIBE[2], following the N001 flow.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N003 : SkillBase 
    {
        public Skill_N003() : base ()  {}

        public override void setInfo()
        {
            id 			= "N003";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "人間弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「人」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				// Runs before divLoc is computed, because GetDivisionLocation is called on
				// btlCalc.
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Nothing is applied when divLoc is NONINDEX or lower, and the empty list is still
				// returned.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[2], power, value);
			}
			return comList;
		}
    }

	/// <summary>
	/// Tribe debuff keyed to STR_TRIBE[3], following the N001 flow.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N004 : SkillBase 
    {
        public Skill_N004() : base ()  {}

        public override void setInfo()
        {
            id 			= "N004";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "魔族弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「魔」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 3 here. From N001 through N008 the index is the id number minus one.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[3], power, value);
			}
			return comList;
		}
    }

	/// <summary>
	/// Tribe debuff keyed to STR_TRIBE[4], following the N001 flow.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N005 : SkillBase 
    {
        public Skill_N005() : base ()  {}

        public override void setInfo()
        {
            id 			= "N005";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "神族弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「神」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            // A new list on each call, which leaves the method empty.
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Example: with power 0 from setInfo and location 2, SkillExecN1 gets divTo[2],
				// STR_TRIBE[4], 0 and value.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[4], power, value);
			}
			return comList;
		}
    }

	/// <summary>
	/// Tribe debuff keyed to STR_TRIBE[5], following the N001 flow.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N006 : SkillBase 
    {
        public Skill_N006() : base ()  {}

        public override void setInfo()
        {
            id 			= "N006";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "獣族弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「獣」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				// Called with null, as in every skill in this file, before btlCalc is used.
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 5; the divLoc guard works as in N001.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[5], power, value);
			}
			return comList;
		}
    }

	/// <summary>
	/// Tribe debuff keyed to STR_TRIBE[6], following the N001 flow.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N007 : SkillBase 
    {
        public Skill_N007() : base ()  {}

        public override void setInfo()
        {
            id 			= "N007";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "樹霊弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「樹」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            // Returned empty whether or not execActive held.
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 6, with the same guard against NONINDEX before divTo is indexed.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[6], power, value);
			}
			return comList;
		}
    }

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[7], the last of the id-minus-one run that starts at N001.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N008 : SkillBase 
    {
        public Skill_N008() : base ()  {}

        public override void setInfo()
        {
            id 			= "N008";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "海洋弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「海」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 7; power and value are passed without change.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[7], power, value);
			}
			return comList;
		}
    }

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[9]; see the note on its SkillExecN1 call.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N009 : SkillBase 
    {
        public Skill_N009() : base ()  {}

        public override void setInfo()
        {
            id 			= "N009";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "竜族弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「竜」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 9 here, while N010 below passes index 8, so for these two ids the index
				// does not follow the id-minus-one rule. From N011 on it does again.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[9], power, value);
			}
			return comList;
		}
    }

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[8], following the N001 flow.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N010 : SkillBase 
    {
        public Skill_N010() : base ()  {}

        public override void setInfo()
        {
            id 			= "N010";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "器兵弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「器」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 8, one below N009's 9; keep the pair matched to the intended tribes when
				// editing either.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[8], power, value);
			}
			return comList;
		}
    }
	
	/// <summary>
	/// Tribe debuff keyed to STR_TRIBE[10], following the N001 flow.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N011 : SkillBase 
    {
        public Skill_N011() : base ()  {}

        public override void setInfo()
        {
            id 			= "N011";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "死者弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「死」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 10; from here the id-minus-one rule holds up to N020.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[10], power, value);
			}
			return comList;
		}
    }

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[11], following the N001 flow.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N012 : SkillBase 
    {
        public Skill_N012() : base ()  {}

        public override void setInfo()
        {
            id 			= "N012";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "蟲族弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「蟲」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				// Owner's division location; anything not above NONINDEX leaves the skill doing
				// nothing.
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 11, with power and value passed through.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[11], power, value);
			}
			return comList;
		}
    }

	/// <summary>
	/// Tribe debuff keyed to STR_TRIBE[12], following the N001 flow.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N013 : SkillBase 
    {
        public Skill_N013() : base ()  {}

        public override void setInfo()
        {
            id 			= "N013";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "炎霊弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「炎」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 12; the divTo entry chosen depends only on the owner's division location.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[12], power, value);
			}
			return comList;
		}
    }

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[13], following the N001 flow.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N014 : SkillBase 
    {
        public Skill_N014() : base ()  {}

        public override void setInfo()
        {
            id 			= "N014";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "雷霊弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「雷」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 13; an inactive skill skips this and returns the empty list.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[13], power, value);
			}
			return comList;
		}
    }

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[14], following the N001 flow.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N015 : SkillBase 
    {
        public Skill_N015() : base ()  {}

        public override void setInfo()
        {
            id 			= "N015";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "氷霊弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「氷」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 14, passed with power and value as they stand at call time.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[14], power, value);
			}
			return comList;
		}
    }

	/// <summary>
	/// Tribe debuff keyed to STR_TRIBE[15], following the N001 flow.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N016 : SkillBase 
    {
        public Skill_N016() : base ()  {}

        public override void setInfo()
        {
            id 			= "N016";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "毒性弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「毒」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 15; the guard keeps a NONINDEX location out of divTo.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[15], power, value);
			}
			return comList;
		}
    }

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[16], following the N001 flow.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N017 : SkillBase 
    {
        public Skill_N017() : base ()  {}

        public override void setInfo()
        {
            id 			= "N017";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "飛行弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「飛」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 16; same argument order as every SkillExecN1 call here: target division,
				// owner, tribe, power, value.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[16], power, value);
			}
			return comList;
		}
    }

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[17], following the N001 flow.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N018 : SkillBase 
    {
        public Skill_N018() : base ()  {}

        public override void setInfo()
        {
            id 			= "N018";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "騎士弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「騎」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 17, with the same NONINDEX guard.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[17], power, value);
			}
			return comList;
		}
    }

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[18], following the N001 flow.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N019 : SkillBase 
    {
        public Skill_N019() : base ()  {}

        public override void setInfo()
        {
            id 			= "N019";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "夜行弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「夜」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 18; power is 0 after setInfo unless set later.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[18], power, value);
			}
			return comList;
		}
    }

    /// <summary>
    /// Tribe debuff keyed to STR_TRIBE[19], the highest index used in this file.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_N020 : SkillBase 
    {
        public Skill_N020() : base ()  {}

        public override void setInfo()
        {
            id 			= "N020";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "超越弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "種族属性「超」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Index 19, which means STR_TRIBE needs at least 20 entries for this call.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.STR_TRIBE[19], power, value);
			}
			return comList;
		}
    }

	/// <summary>
	/// Division-wide debuff that shares the N001 flow but is not keyed to any STR_TRIBE entry.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N030 : SkillBase 
    {
        public Skill_N030() : base ()  {}

        public override void setInfo()
        {
            id 			= "N030";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "師団弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "敵師団ユニットの能力値を弱化する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				// Fills btlCalc before the location lookup, as in the tribe skills.
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Passes DataSetDef.NULL in the slot where the tribe skills pass a STR_TRIBE
				// entry; everything else matches N001.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN1(divTo[divLoc], unitFrom, DataSetDef.NULL, power, value); 
			}
			return comList;
		}
    }

	/// <summary>
	/// Debuff that uses SkillExecN2 rather than SkillExecN1, with the same lookup and guard.
	/// </summary>
	[System.Serializable]
    [SkillClassSetup]
    public class Skill_N031 : SkillBase 
    {
        public Skill_N031() : base ()  {}

        public override void setInfo()
        {
            id 			= "N031";
            type  		= SkillType.Passive0;
			mode 		= SkillMode.Skill;
            name 		= "攻撃弱体";
            power 		= 0;
            hierarchy   = Hierarchy;
            timing 		= SkillTiming.オール;
			comment     = "敵師団ユニットの攻撃値を弱化する。（所持者が生存している限り）";
			count		= MAXCOUNT;
			dominion    = -1;
			index		= -1;
		}

        public override List<string> execCalac()  
		{
            List<string> comList = new List<string>();
            if (execActive)
            {
				// Required before GetDivisionLocation, as in every class here.
				GetBattleCalcObj(null);
				int divLoc = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Passes 0 in the slot where the tribe skills pass a tribe. Like the others, it
				// skips when divLoc is not above NONINDEX.
				if (divLoc > DataSetDef.NONINDEX) btlCalc.SkillExecN2(divTo[divLoc], unitFrom, 0, power, value); 
			}
			// Empty list, as in the other N skills.
			return comList;
		}
    }
}
