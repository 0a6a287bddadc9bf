
/*
 * Resets and copies the calculation tables of a BattleSkillWork, a DataSetBase. ClearZ and
 * ClearTCS rebuild the Z and TCS tables through DataSetDef.SetInitialize, passing a size argument
 * and a starting value taken from a DataSetDef minimum constant. The Set methods each take another
 * BattleSkillWork and replace one lettered group of this object's Calc fields with
 * DataSetDef.ListCopy of the source's matching properties. SetStatus and SetItemStatus instead
 * hand ability data to Set on the objects this instance already holds. Each method touches only
 * its own group, so a caller can build one work object from several sources by calling different
 * Set methods with different arguments, in any order.
 */
namespace DataSet
{
	public partial class BattleSkillWork : DataSetBase
	{
		//////////////////////////////////////////////////////////////////////
		public void ClearZ()
		{
			// Rebuilds all fifty-nine Z tables, _CalcZ001 through _CalcZ059, each with a first
			// argument of 2. The starting value is the shared MIN_BATTLESKILLWORK_Z except where a
			// field has a constant of its own, so changing that shared constant moves every Z
			// table but those few.
			_CalcZ001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ005 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ006 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ007 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ008 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ009 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ010 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ011 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ012 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ013 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ014 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ015 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ016 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ017 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ018 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ019 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ020 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ021 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ022 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ023 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ024 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ025 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ026 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ027 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ028 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ029 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ030 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ031 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ032 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ033 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ034 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ035 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ036 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ037 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			// Z038 and Z039 start from their own minimum constants rather than the shared one, so
			// a change to MIN_BATTLESKILLWORK_Z leaves these two as they are.
			_CalcZ038 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z038);
			_CalcZ039 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z039);
			_CalcZ040 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ041 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ042 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ043 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			// Z044 through Z048 each use a dedicated constant as well. Z040 to Z043 before them,
			// and Z049 onward after them, go back to the shared value.
			_CalcZ044 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z044);
			_CalcZ045 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z045);
			_CalcZ046 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z046);
			_CalcZ047 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z047);
			_CalcZ048 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z048);
			_CalcZ049 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ050 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ051 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ052 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ053 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ054 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ055 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ056 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ057 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ058 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
			_CalcZ059 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Z);
		}

		/// <summary>
		/// Rebuilds the TCS tables in the same way as ClearZ. The differences are that several
		/// fields share a constant named after a neighbouring field, and that the tribe and status
		/// tables are sized from DataSetDef lookup tables instead of the fixed 2.
		/// </summary>
		public void ClearTCS()
		{
			_CalcTCS000 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS000);
			_CalcTCS010 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS010);
			// TCS011 starts from the TCS010 constant, so both follow one value. The same sharing
			// holds for TCS040 with TCS020, TCS051 and TCS052 with TCS050, TCS071 with TCS070, and
			// TCS101 with TCS100. Giving one of these its own starting value needs a new constant.
			_CalcTCS011 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS010);
			// The size argument is twice STR_TRIBE.Count, so a table of 5 tribes gives 10. Adding
			// a tribe entry grows this table on the next ClearTCS with no change to this line.
			_CalcTCSTribe = DataSetDef.SetInitialize<int>(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_TCS020);
			_CalcTCS040 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS020);
			_CalcTCS050 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS050);
			_CalcTCS051 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS050);
			_CalcTCS052 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS050);
			_CalcTCS060 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS060);
			_CalcTCS061 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS061);
			_CalcTCS062 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS062);
			_CalcTCS063 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS063);
			_CalcTCS064 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS064);
			_CalcTCS065 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS065);
			_CalcTCS066 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS066);
			_CalcTCS070 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS070);
			_CalcTCS071 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS070);
			_CalcTCS080 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS080);
			// StatusUp and StatusDown are both sized at twice STR_STATUS.Count and both start from
			// the TCS090 constant, so the two always have the same shape. With 8 status entries,
			// each gets a size argument of 16.
			_CalcTCSStatusUp = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_TCS090);
			_CalcTCSStatusDown = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_TCS090);
			_CalcTCS100 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS100);
			_CalcTCS101 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_TCS100);
		}

		//////////////////////////////////////////////////////////////////////
		// 合成・混合・配合
		//////////////////////////////////////////////////////////////////////
		public void SetStatus(BattleSkillWork dat)
		{
			// Calls Set on the _status instance this object already holds instead of assigning
			// dat's reference, so the _status field keeps pointing at the same object. _encMag is
			// copied in this call and only here. A null dat throws NullReferenceException on the
			// first property read, before anything changes.
			_status.Set((AbilityData)dat.status);
			_encMag = dat.encMag;
		}
		/// <summary>
		/// Follows the same pattern as SetStatus, but for the item ability data, through
		/// _itemStatus.Set. _encMag is left untouched here.
		/// </summary>
		public void SetItemStatus(BattleSkillWork dat)
		{
			_itemStatus.Set((AbilityData)dat.itemStatus);
		}
		public void SetA(BattleSkillWork dat)
		{
			// Each field is replaced by DataSetDef.ListCopy of dat's matching property, and the
			// previous field value is dropped; every Set method below follows this pattern. If a
			// later ListCopy call throws, fields already assigned keep their new values, so the
			// group can be left half from dat and half as before.
			_CalcA001 = DataSetDef.ListCopy<int>(dat.CalcA001);
			_CalcA002 = DataSetDef.ListCopy<int>(dat.CalcA002);
			_CalcA003 = DataSetDef.ListCopy<int>(dat.CalcA003);
			_CalcA004 = DataSetDef.ListCopy<int>(dat.CalcA004);
			_CalcA005 = DataSetDef.ListCopy<int>(dat.CalcA005);
			_CalcA006 = DataSetDef.ListCopy<int>(dat.CalcA006);
			_CalcA007 = DataSetDef.ListCopy<int>(dat.CalcA007);
		}
		public void SetB(BattleSkillWork dat)
		{
			// Copies B001 through B014 in one call, so the whole B range always comes from a
			// single source.
			_CalcB001 = DataSetDef.ListCopy<int>(dat.CalcB001);
			_CalcB002 = DataSetDef.ListCopy<int>(dat.CalcB002);
			_CalcB003 = DataSetDef.ListCopy<int>(dat.CalcB003);
			_CalcB004 = DataSetDef.ListCopy<int>(dat.CalcB004);
			_CalcB005 = DataSetDef.ListCopy<int>(dat.CalcB005);
			_CalcB006 = DataSetDef.ListCopy<int>(dat.CalcB006);
			_CalcB007 = DataSetDef.ListCopy<int>(dat.CalcB007);
			_CalcB008 = DataSetDef.ListCopy<int>(dat.CalcB008);
			_CalcB009 = DataSetDef.ListCopy<int>(dat.CalcB009);
			_CalcB010 = DataSetDef.ListCopy<int>(dat.CalcB010);
			_CalcB011 = DataSetDef.ListCopy<int>(dat.CalcB011);
			_CalcB012 = DataSetDef.ListCopy<int>(dat.CalcB012);
			_CalcB013 = DataSetDef.ListCopy<int>(dat.CalcB013);
			_CalcB014 = DataSetDef.ListCopy<int>(dat.CalcB014);
		}
		public void SetC(BattleSkillWork dat)
		{
			// Copies C001 together with its _2 companion, so through this method the pair always
			// comes from the same source.
			_CalcC001 = DataSetDef.ListCopy<int>(dat.CalcC001);
			_CalcC001_2 = DataSetDef.ListCopy<int>(dat.CalcC001_2);
		}
		public void SetD(BattleSkillWork dat)
		{
			// SetD copies D001 to D004 and also CalcJ034.
			_CalcD001 = DataSetDef.ListCopy<int>(dat.CalcD001);
			_CalcD002 = DataSetDef.ListCopy<int>(dat.CalcD002);
			_CalcD003 = DataSetDef.ListCopy<int>(dat.CalcD003);
			_CalcD004 = DataSetDef.ListCopy<int>(dat.CalcD004);
			// CalcJ034 is copied here, not by SetJ or SetJ010, so it follows whichever source
			// supplies the D group.
			_CalcJ034 = DataSetDef.ListCopy<int>(dat.CalcJ034);
		}
		public void SetE(BattleSkillWork dat)
		{
			// Each E entry from 001 to 008 is copied in the same call as its _2 companion, so a
			// base list and its companion never come from different sources through this method.
			_CalcE001 = DataSetDef.ListCopy<int>(dat.CalcE001);
			_CalcE001_2 = DataSetDef.ListCopy<int>(dat.CalcE001_2);
			_CalcE002 = DataSetDef.ListCopy<int>(dat.CalcE002);
			_CalcE002_2 = DataSetDef.ListCopy<int>(dat.CalcE002_2);
			_CalcE003 = DataSetDef.ListCopy<int>(dat.CalcE003);
			_CalcE003_2 = DataSetDef.ListCopy<int>(dat.CalcE003_2);
			_CalcE004 = DataSetDef.ListCopy<int>(dat.CalcE004);
			_CalcE004_2 = DataSetDef.ListCopy<int>(dat.CalcE004_2);
			_CalcE005 = DataSetDef.ListCopy<int>(dat.CalcE005);
			_CalcE005_2 = DataSetDef.ListCopy<int>(dat.CalcE005_2);
			_CalcE006 = DataSetDef.ListCopy<int>(dat.CalcE006);
			_CalcE006_2 = DataSetDef.ListCopy<int>(dat.CalcE006_2);
			_CalcE007 = DataSetDef.ListCopy<int>(dat.CalcE007);
			_CalcE007_2 = DataSetDef.ListCopy<int>(dat.CalcE007_2);
			_CalcE008 = DataSetDef.ListCopy<int>(dat.CalcE008);
			_CalcE008_2 = DataSetDef.ListCopy<int>(dat.CalcE008_2);
		}
		public void SetF(BattleSkillWork dat)
		{
			// Copies F001 through F009, one ListCopy per field.
			_CalcF001 = DataSetDef.ListCopy<int>(dat.CalcF001);
			_CalcF002 = DataSetDef.ListCopy<int>(dat.CalcF002);
			_CalcF003 = DataSetDef.ListCopy<int>(dat.CalcF003);
			_CalcF004 = DataSetDef.ListCopy<int>(dat.CalcF004);
			_CalcF005 = DataSetDef.ListCopy<int>(dat.CalcF005);
			_CalcF006 = DataSetDef.ListCopy<int>(dat.CalcF006);
			_CalcF007 = DataSetDef.ListCopy<int>(dat.CalcF007);
			_CalcF008 = DataSetDef.ListCopy<int>(dat.CalcF008);
			_CalcF009 = DataSetDef.ListCopy<int>(dat.CalcF009);
		}
		public void SetG(BattleSkillWork dat)
		{
			// Copies G001 through G006 from dat.
			_CalcG001 = DataSetDef.ListCopy<int>(dat.CalcG001);
			_CalcG002 = DataSetDef.ListCopy<int>(dat.CalcG002);
			_CalcG003 = DataSetDef.ListCopy<int>(dat.CalcG003);
			_CalcG004 = DataSetDef.ListCopy<int>(dat.CalcG004);
			_CalcG005 = DataSetDef.ListCopy<int>(dat.CalcG005);
			_CalcG006 = DataSetDef.ListCopy<int>(dat.CalcG006);
		}
		public void SetH(BattleSkillWork dat)
		{
			// Copies the main H range, H001 to H008 and H013 to H015, from dat.
			_CalcH001 = DataSetDef.ListCopy<int>(dat.CalcH001);
			_CalcH002 = DataSetDef.ListCopy<int>(dat.CalcH002);
			_CalcH003 = DataSetDef.ListCopy<int>(dat.CalcH003);
			_CalcH004 = DataSetDef.ListCopy<int>(dat.CalcH004);
			_CalcH005 = DataSetDef.ListCopy<int>(dat.CalcH005);
			_CalcH006 = DataSetDef.ListCopy<int>(dat.CalcH006);
			_CalcH007 = DataSetDef.ListCopy<int>(dat.CalcH007);
			_CalcH008 = DataSetDef.ListCopy<int>(dat.CalcH008);
			// CalcHStatus is copied between H008 and H013 and moves with the rest of this group.
			_CalcHStatus = DataSetDef.ListCopy<int>(dat.CalcHStatus);
			_CalcH013 = DataSetDef.ListCopy<int>(dat.CalcH013);
			_CalcH014 = DataSetDef.ListCopy<int>(dat.CalcH014);
			_CalcH015 = DataSetDef.ListCopy<int>(dat.CalcH015);
		}
		/// <summary>
		/// H050 to H052 are copied apart from SetH, so these three can come from a different work
		/// object than the main H group.
		/// </summary>
		public void SetH050(BattleSkillWork dat)
		{
			_CalcH050 = DataSetDef.ListCopy<int>(dat.CalcH050);
			_CalcH051 = DataSetDef.ListCopy<int>(dat.CalcH051);
			_CalcH052 = DataSetDef.ListCopy<int>(dat.CalcH052);
		}
		public void SetH100(BattleSkillWork dat)
		{
			// Fills the H1xx fields from dat's H0xx properties: H101 from CalcH001, H103 from
			// CalcH003, and so on up to H115 from CalcH015. The status list is the exception and
			// comes from dat's own CalcH10Status. This reads the same source properties as SetH
			// but writes them into the separate H1xx fields, so calling both with one source gives
			// the two field sets equal contents.
			_CalcH101 = DataSetDef.ListCopy<int>(dat.CalcH001);
			_CalcH103 = DataSetDef.ListCopy<int>(dat.CalcH003);
			_CalcH104 = DataSetDef.ListCopy<int>(dat.CalcH004);
			_CalcH105 = DataSetDef.ListCopy<int>(dat.CalcH005);
			_CalcH106 = DataSetDef.ListCopy<int>(dat.CalcH006);
			_CalcH107 = DataSetDef.ListCopy<int>(dat.CalcH007);
			_CalcH108 = DataSetDef.ListCopy<int>(dat.CalcH008);
			_CalcH10Status = DataSetDef.ListCopy<int>(dat.CalcH10Status);
			_CalcH114 = DataSetDef.ListCopy<int>(dat.CalcH014);
			_CalcH115 = DataSetDef.ListCopy<int>(dat.CalcH015);
		}
		public void SetI(BattleSkillWork dat)
		{
			_CalcI001 = DataSetDef.ListCopy<int>(dat.CalcI001);
			_CalcI002 = DataSetDef.ListCopy<int>(dat.CalcI002);
			_CalcI003 = DataSetDef.ListCopy<int>(dat.CalcI003);
			_CalcI004 = DataSetDef.ListCopy<int>(dat.CalcI004);
			_CalcI005 = DataSetDef.ListCopy<int>(dat.CalcI005);
		}
		public void SetI010(BattleSkillWork dat)
		{
			_CalcI010 = DataSetDef.ListCopy<int>(dat.CalcI010);
			_CalcI011 = DataSetDef.ListCopy<int>(dat.CalcI011);
			_CalcI012 = DataSetDef.ListCopy<int>(dat.CalcI012);
			_CalcI013 = DataSetDef.ListCopy<int>(dat.CalcI013);
			_CalcI014 = DataSetDef.ListCopy<int>(dat.CalcI014);
			_CalcI015 = DataSetDef.ListCopy<int>(dat.CalcI015);
			_CalcI016 = DataSetDef.ListCopy<int>(dat.CalcI016);
			_CalcI017 = DataSetDef.ListCopy<int>(dat.CalcI017);
			_CalcI018 = DataSetDef.ListCopy<int>(dat.CalcI018);
			_CalcI019 = DataSetDef.ListCopy<int>(dat.CalcI019);
			_CalcI020 = DataSetDef.ListCopy<int>(dat.CalcI020);
			_CalcI021 = DataSetDef.ListCopy<int>(dat.CalcI021);
			_CalcI022 = DataSetDef.ListCopy<int>(dat.CalcI022);
			_CalcI023 = DataSetDef.ListCopy<int>(dat.CalcI023);
			_CalcI024 = DataSetDef.ListCopy<int>(dat.CalcI024);
			_CalcI025 = DataSetDef.ListCopy<int>(dat.CalcI025);
			_CalcI026 = DataSetDef.ListCopy<int>(dat.CalcI026);
			_CalcI027 = DataSetDef.ListCopy<int>(dat.CalcI027);
			_CalcI028 = DataSetDef.ListCopy<int>(dat.CalcI028);
			_CalcI029 = DataSetDef.ListCopy<int>(dat.CalcI029);
			_CalcI029_2 = DataSetDef.ListCopy<int>(dat.CalcI029_2);
		}
		public void SetJ(BattleSkillWork dat)
		{
			// Copies J001 through J007; J010 onward belongs to SetJ010 and J034 to SetD.
			_CalcJ001 = DataSetDef.ListCopy<int>(dat.CalcJ001);
			_CalcJ002 = DataSetDef.ListCopy<int>(dat.CalcJ002);
			_CalcJ003 = DataSetDef.ListCopy<int>(dat.CalcJ003);
			_CalcJ004 = DataSetDef.ListCopy<int>(dat.CalcJ004);
			_CalcJ005 = DataSetDef.ListCopy<int>(dat.CalcJ005);
			_CalcJ006 = DataSetDef.ListCopy<int>(dat.CalcJ006);
			_CalcJ007 = DataSetDef.ListCopy<int>(dat.CalcJ007);
		}	
		public void SetJ010(BattleSkillWork dat)
		{
			// J022, J027 and J028 are copied along with their _2 companions. CalcJ027028 is taken
			// right after J027 and J028, from the same dat.
			_CalcJ010 = DataSetDef.ListCopy<int>(dat.CalcJ010);
			_CalcJ011 = DataSetDef.ListCopy<int>(dat.CalcJ011);
			_CalcJ012 = DataSetDef.ListCopy<int>(dat.CalcJ012);
			_CalcJ013 = DataSetDef.ListCopy<int>(dat.CalcJ013);
			_CalcJ014 = DataSetDef.ListCopy<int>(dat.CalcJ014);
			_CalcJ015 = DataSetDef.ListCopy<int>(dat.CalcJ015);
			_CalcJ016 = DataSetDef.ListCopy<int>(dat.CalcJ016);
			_CalcJ017 = DataSetDef.ListCopy<int>(dat.CalcJ017);
			_CalcJ018 = DataSetDef.ListCopy<int>(dat.CalcJ018);
			_CalcJ019 = DataSetDef.ListCopy<int>(dat.CalcJ019);
			_CalcJ020 = DataSetDef.ListCopy<int>(dat.CalcJ020);
			_CalcJ021 = DataSetDef.ListCopy<int>(dat.CalcJ021);
			_CalcJ022 = DataSetDef.ListCopy<int>(dat.CalcJ022);
			_CalcJ022_2 = DataSetDef.ListCopy<int>(dat.CalcJ022_2);
			_CalcJ023 = DataSetDef.ListCopy<int>(dat.CalcJ023);
			_CalcJ024 = DataSetDef.ListCopy<int>(dat.CalcJ024);
			_CalcJ025 = DataSetDef.ListCopy<int>(dat.CalcJ025);
			_CalcJ026 = DataSetDef.ListCopy<int>(dat.CalcJ026);
			_CalcJ027 = DataSetDef.ListCopy<int>(dat.CalcJ027);
			_CalcJ027_2 = DataSetDef.ListCopy<int>(dat.CalcJ027_2);
			_CalcJ028 = DataSetDef.ListCopy<int>(dat.CalcJ028);
			_CalcJ028_2 = DataSetDef.ListCopy<int>(dat.CalcJ028_2);
			_CalcJ027028 = DataSetDef.ListCopy<int>(dat.CalcJ027028);
			_CalcJ029 = DataSetDef.ListCopy<int>(dat.CalcJ029);
			_CalcJ030 = DataSetDef.ListCopy<int>(dat.CalcJ030);
			_CalcJ031 = DataSetDef.ListCopy<int>(dat.CalcJ031);
			_CalcJ032 = DataSetDef.ListCopy<int>(dat.CalcJ032);
			_CalcJ033 = DataSetDef.ListCopy<int>(dat.CalcJ033);
		}
		public void SetK(BattleSkillWork dat)
		{
			// The K group holds only CalcKSpecial, replaced like the other lists.
			_CalcKSpecial = DataSetDef.ListCopy<int>(dat.CalcKSpecial);
		}
		public void SetL(BattleSkillWork dat)
		{
			// Copies the L group's tribe, L1, L03 status, divine and L04 status lists from one
			// source. SetM and SetN start with the same tribe, 1, status and divine layout under
			// their own letters.
			_CalcLTribe = DataSetDef.ListCopy<int>(dat.CalcLTribe);
			_CalcL1 = DataSetDef.ListCopy<int>(dat.CalcL1);
			_CalcL03Status = DataSetDef.ListCopy<int>(dat.CalcL03Status);
			_CalcLDivine = DataSetDef.ListCopy<int>(dat.CalcLDivine);
			_CalcL04Status = DataSetDef.ListCopy<int>(dat.CalcL04Status);
		}
		public void SetM(BattleSkillWork dat)
		{
			// Besides the tribe, 1, 030, status and divine lists, M also carries M046 to M049 in
			// this call.
			_CalcMTribe = DataSetDef.ListCopy<int>(dat.CalcMTribe);
			_CalcM1 = DataSetDef.ListCopy<int>(dat.CalcM1);
			_CalcM030 = DataSetDef.ListCopy<int>(dat.CalcM030);
			_CalcM03Status = DataSetDef.ListCopy<int>(dat.CalcM03Status);
			_CalcMDivine = DataSetDef.ListCopy<int>(dat.CalcMDivine);
			_CalcM046 = DataSetDef.ListCopy<int>(dat.CalcM046);
			_CalcM047 = DataSetDef.ListCopy<int>(dat.CalcM047);
			_CalcM048 = DataSetDef.ListCopy<int>(dat.CalcM048);
			_CalcM049 = DataSetDef.ListCopy<int>(dat.CalcM049);
		}
		public void SetM050(BattleSkillWork dat)
		{
			// SetM, SetM050 and SetM060 divide the M fields into three ranges, each of which can
			// be taken from a different work object.
			_CalcM050 = DataSetDef.ListCopy<int>(dat.CalcM050);
			_CalcM051 = DataSetDef.ListCopy<int>(dat.CalcM051);
			_CalcM052 = DataSetDef.ListCopy<int>(dat.CalcM052);
			_CalcM053 = DataSetDef.ListCopy<int>(dat.CalcM053);
		}
		public void SetM060(BattleSkillWork dat)
		{
			// Copies M060 through M063, the last of the M ranges.
			_CalcM060 = DataSetDef.ListCopy<int>(dat.CalcM060);
			_CalcM061 = DataSetDef.ListCopy<int>(dat.CalcM061);
			_CalcM062 = DataSetDef.ListCopy<int>(dat.CalcM062);
			_CalcM063 = DataSetDef.ListCopy<int>(dat.CalcM063);
		}
		public void SetN(BattleSkillWork dat)
		{
			// Uses the same layout as the first five fields of SetM, without M's 046 to 049 or its
			// later ranges.
			_CalcNTribe = DataSetDef.ListCopy<int>(dat.CalcNTribe);
			_CalcN1 = DataSetDef.ListCopy<int>(dat.CalcN1);
			_CalcN030 = DataSetDef.ListCopy<int>(dat.CalcN030);
			_CalcN03Status = DataSetDef.ListCopy<int>(dat.CalcN03Status);
			_CalcNDivine = DataSetDef.ListCopy<int>(dat.CalcNDivine);
		}
		public void SetO(BattleSkillWork dat)
		{
			// Copies O001 to O004, with O003 carrying its _2 companion.
			_CalcO001 = DataSetDef.ListCopy<int>(dat.CalcO001);
			_CalcO002 = DataSetDef.ListCopy<int>(dat.CalcO002);
			_CalcO003 = DataSetDef.ListCopy<int>(dat.CalcO003);
			_CalcO003_2 = DataSetDef.ListCopy<int>(dat.CalcO003_2);
			_CalcO004 = DataSetDef.ListCopy<int>(dat.CalcO004);
		}
		public void SetP(BattleSkillWork dat)
		{
			// Copies P001, P002 and P010 from dat in one call.
			_CalcP001 = DataSetDef.ListCopy<int>(dat.CalcP001);
			_CalcP002 = DataSetDef.ListCopy<int>(dat.CalcP002);
			_CalcP010 = DataSetDef.ListCopy<int>(dat.CalcP010);
		}
		public void SetQ(BattleSkillWork dat)
		{
			// Copies Q001 and Q002.
			_CalcQ001 = DataSetDef.ListCopy<int>(dat.CalcQ001);
			_CalcQ002 = DataSetDef.ListCopy<int>(dat.CalcQ002);
		}
		public void SetR(BattleSkillWork dat)
		{
			// Copies R001 through R006.
			_CalcR001 = DataSetDef.ListCopy<int>(dat.CalcR001);
			_CalcR002 = DataSetDef.ListCopy<int>(dat.CalcR002);
			_CalcR003 = DataSetDef.ListCopy<int>(dat.CalcR003);
			_CalcR004 = DataSetDef.ListCopy<int>(dat.CalcR004);
			_CalcR005 = DataSetDef.ListCopy<int>(dat.CalcR005);
			_CalcR006 = DataSetDef.ListCopy<int>(dat.CalcR006);
		}
		public void SetS(BattleSkillWork dat)
		{
			// Only the S status list is copied by this method.
			_CalcSStatus = DataSetDef.ListCopy<int>(dat.CalcSStatus);
		}
		public void SetT(BattleSkillWork dat)
		{
			// Copies T001 through T004.
			_CalcT001 = DataSetDef.ListCopy<int>(dat.CalcT001);
			_CalcT002 = DataSetDef.ListCopy<int>(dat.CalcT002);
			_CalcT003 = DataSetDef.ListCopy<int>(dat.CalcT003);
			_CalcT004 = DataSetDef.ListCopy<int>(dat.CalcT004);
		}
		public void SetX(BattleSkillWork dat)
		{
			// Copies X001 through X006 from dat.
			_CalcX001 = DataSetDef.ListCopy<int>(dat.CalcX001);
			_CalcX002 = DataSetDef.ListCopy<int>(dat.CalcX002);
			_CalcX003 = DataSetDef.ListCopy<int>(dat.CalcX003);
			_CalcX004 = DataSetDef.ListCopy<int>(dat.CalcX004);
			_CalcX005 = DataSetDef.ListCopy<int>(dat.CalcX005);
			_CalcX006 = DataSetDef.ListCopy<int>(dat.CalcX006);
		}
		public void SetY(BattleSkillWork dat)
		{
			// The Y group holds a single list, CalcY001, replaced the same way as the others.
			_CalcY001 = DataSetDef.ListCopy<int>(dat.CalcY001);
		}
		//////////////////////////////////////////////////////////////////////
	}
}
