
/*
 * Resets the battle skill calculation work to its starting values. Each lettered group of _Calc
 * fields has one or more public methods, so a caller can clear just the group it is about to
 * recompute. Almost every reset assigns the field a fresh result of DataSetDef.SetInitialize<int>,
 * passing a length and the DataSetDef minimum constant chosen for that group or field. Single-slot
 * fields pass a length of 2, while per-status, per-tribe, per-divine and per-special fields pass
 * twice the Count of the matching DataSetDef string list. Some methods call smaller clear methods
 * or repeat their assignments, so a field can be reset by more than one method. No method here
 * reads a field before writing it, so the resets can run in any order and any number of times,
 * each call overwriting the earlier result.
 */
namespace DataSet
{
    /// <summary>
    /// バトルスキル計算ワーク
    /// </summary>
    public partial class BattleSkillWork : DataSetBase
    {
        /// <summary>
        /// Resets the fourteen B fields, B001 through B014, each with a length of 2 and the shared
        /// MIN_BATTLESKILLWORK_B, so every B value restarts from the same group minimum.
        /// </summary>
        public void ClearB()
        {
            _CalcB001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB005 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB006 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB007 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB008 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB009 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB010 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB011 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB012 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB013 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
            _CalcB014 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_B);
        }
        /// <summary>
        /// Clears the C001 pair; the _2 field is given the same length and the same
        /// MIN_BATTLESKILLWORK_C as its base field, so both halves of the pair restart identically.
        /// </summary>
        public void ClearC()
        {
            _CalcC001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_C);
            _CalcC001_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_C);
        }
        /// <summary>
        /// Resets the D fields: D001 and D002 share the group minimum, while D003 and D004 each
        /// take their own constant.
        /// </summary>
        public void ClearD()
        {
            _CalcD001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_D);
            _CalcD002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_D);
            _CalcD003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_D003);
            _CalcD004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_D004);
            // J034 is reset here together with the D group; neither ClearJ nor ClearJ010 assigns
            // it, so of the methods here only ClearD puts J034 back at its starting value.
            _CalcJ034 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J034);
        }
        /// <summary>
        /// Resets E001 through E008 and their _2 partners, sixteen assignments in all, every one
        /// with MIN_BATTLESKILLWORK_E; a new E field needs both its base line and its _2 line here
        /// to keep the pairs in step.
        /// </summary>
        public void ClearE()
        {
            _CalcE001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE001_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE002_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE003_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE004_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE005 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE005_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE006 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE006_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE007 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE007_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE008 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
            _CalcE008_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_E);
        }
        /// <summary>
        /// Resets F001 through F009 to a length of 2 with the shared F minimum.
        /// </summary>
        public void ClearF()
        {
            _CalcF001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF005 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF006 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF007 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF008 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_F);
            _CalcF009 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_F);
        }
        /// <summary>
        /// Resets G001 through G006 the same way with the G minimum.
        /// </summary>
        public void ClearG()
        {
            _CalcG001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_G);
            _CalcG002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_G);
            _CalcG003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_G);
            _CalcG004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_G);
            _CalcG005 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_G); 
            _CalcG006 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_G);
        }
        /// <summary>
        /// Resets the H group, mixing per-field constants (H001, H003 to H008, H013, H015) with the
        /// shared MIN_BATTLESKILLWORK_H, which is used for H002, H014 and the status array.
        /// </summary>
        public void ClearH()
        {
            // H001 starts from its own constant, the same one ClearH100 passes for H101.
            _CalcH001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H001);
            _CalcH002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H);
            _CalcH003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H003);
            _CalcH004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H004);
            _CalcH005 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H005);
            _CalcH006 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H006);
            _CalcH007 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H007);
            _CalcH008 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H008);
            // Sized per status: the length is twice STR_STATUS.Count, the same factor of 2 used
            // for the single-slot fields; with, say, 6 entries in STR_STATUS the call receives a
            // length of 12.
            _CalcHStatus = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_H);
            _CalcH013 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H013);
            _CalcH014 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H);
            _CalcH015 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H015);
        }
        /// <summary>
        /// Resets H050 to H052, each with its own constant; ClearH does not assign these, and this
        /// method does not assign any ClearH field, so the two resets are independent.
        /// </summary>
        public void ClearH050()
        {
            _CalcH050 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H050);
            _CalcH051 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H051);
            _CalcH052 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H052);
        }
        /// <summary>
        /// Resets the H10x fields with the same constants as their H00x counterparts in ClearH
        /// (H101 with H001, H103 with H003, H114 with the group minimum like H014, H115 with H015),
        /// so both sets start from equal values.
        /// </summary>
        public void ClearH100()
        {
            _CalcH101 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H001);
            _CalcH103 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H003);
            _CalcH104 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H004);
            _CalcH106 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H006);
            _CalcH107 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H007);
            _CalcH108 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H008);
            // Per-status array for this set, sized as in ClearH at twice STR_STATUS.Count and
            // given MIN_BATTLESKILLWORK_H.
            _CalcH10Status = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_H);
            _CalcH114 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H);
            _CalcH115 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_H015);
        }
        /// <summary>
        /// Unlike the other resets, this one does not assign a new value to a field; it hands the
        /// CalcH104 member to DataSetDef.SetList2Val with a count of 2, a 0, ENUM_SETPOWVAL.代入 and
        /// MIN_BATTLESKILLWORK_H for both value arguments. ClearH100 instead starts _CalcH104 from
        /// MIN_BATTLESKILLWORK_H004, so the two methods pass different constants for the same
        /// field.
        /// </summary>
        public void ClearH104()
        {
            DataSetDef.SetList2Val(CalcH104, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_H, DataSetDef.MIN_BATTLESKILLWORK_H);
        }
        /// <summary>
        /// ClearI calls this as its last step; it can also be called alone to reset only I005.
        /// </summary>
        public void ClearI005()
        {
            _CalcI005 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I005);
        }
        public void ClearI()
        {
            _CalcI001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I);
            _CalcI002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I);
            _CalcI003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I);
            _CalcI004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I);
            ClearI005();
        }
        /// <summary>
        /// Resets only I013; ClearI010 calls it partway through its sequence.
        /// </summary>
        public void ClearI013()
        {
            _CalcI013 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I013);
        }
        /// <summary>
        /// Resets I014 and I023 alone; ClearI010 assigns both with the same arguments, so it covers
        /// everything this method does.
        /// </summary>
        public void ClearCalcI()
        {
            _CalcI014 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I014);
            _CalcI023 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I023);
        }
        /// <summary>
        /// Resets I018 and I020 to I022 but leaves I019 as it is; ClearI010 repeats all four
        /// assignments with the same constants.
        /// </summary>
        public void ClearI018I022()
        {
            _CalcI018 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I018);
            _CalcI020 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I020);
            _CalcI021 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I021);
            _CalcI022 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I022);
        }
        public void ClearI010()
        {
            _CalcI010 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I010);
            _CalcI011 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I011);
            _CalcI012 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I012);
            // Delegated rather than written inline, so any change to how ClearI013 resets I013
            // also applies here.
            ClearI013();
            _CalcI014 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I014);
            _CalcI015 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I015);
            _CalcI016 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I016);
            _CalcI017 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I017);
            _CalcI018 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I018);
            _CalcI019 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I019);
            _CalcI020 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I020);
            _CalcI021 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I021);
            _CalcI022 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I022);
            _CalcI023 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I023);
            _CalcI024 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I024);
            _CalcI025 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I025);
            _CalcI026 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I026);
            _CalcI027 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I027);
            _CalcI028 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I028);
            _CalcI029 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I029);
            // The _2 field shares MIN_BATTLESKILLWORK_I029 with I029.
            _CalcI029_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_I029);
        }
        /// <summary>
        /// Resets J001 to J007 with the shared J minimum; the numbered J010 set is cleared
        /// separately by ClearJ010.
        /// </summary>
        public void ClearJ()
        {
            _CalcJ001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ005 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ006 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J);
            _CalcJ007 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J);
        }
        /// <summary>
        /// Resets J010 onward, most fields with a constant named after the field itself.
        /// </summary>
        public void ClearJ010()
        {
            _CalcJ010 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J010);
            _CalcJ011 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J011);
            _CalcJ012 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J012);
            _CalcJ013 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J013);
            _CalcJ014 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J014);
            _CalcJ015 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J015);
            _CalcJ016 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J016);
            _CalcJ017 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J017);
            _CalcJ018 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J018);
            _CalcJ019 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J019);
            _CalcJ020 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J020);
            _CalcJ021 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J021);
            _CalcJ022 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J022);
            // The _2 fields in this method take the same constant as their base field, so each
            // pair restarts together.
            _CalcJ022_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J022);
            _CalcJ023 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J023);
            _CalcJ024 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J024);
            _CalcJ025 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J025);
            _CalcJ026 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J026);
            _CalcJ027 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J027);
            _CalcJ027_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J027);
            _CalcJ028 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J028);
            _CalcJ028_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J028);
            // J027028 is reset with the J028 constant, the same one used for J028 and J028_2.
            _CalcJ027028 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J028);
            _CalcJ029 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J029);
            _CalcJ030 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J030);
            _CalcJ031 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J031);
            _CalcJ032 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J032);
            _CalcJ033 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_J032);
        }
        /// <summary>
        /// Resets the per-special array, twice STR_SPECIAL.Count long; it is the only reset here
        /// that passes a literal 0 instead of a DataSetDef minimum constant.
        /// </summary>
        public void ClearK()
        {
            _CalcKSpecial = DataSetDef.SetInitialize<int>(DataSetDef.STR_SPECIAL.Count * 2, 0);
        }
        /// <summary>
        /// Each L field has its own method, letting a caller clear one L array without touching the
        /// rest; the tribe array is twice STR_TRIBE.Count long.
        /// </summary>
        public void ClearLTribe()
        {
            _CalcLTribe = DataSetDef.SetInitialize<int>(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// Single-slot L field, length 2, with the L minimum.
        /// </summary>
        public void ClearL1()
        {
            _CalcL1 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        public void ClearL030()
        {
            _CalcL030 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// Per-status L array, twice STR_STATUS.Count long; ClearL04Status builds _CalcL04Status
        /// with identical arguments.
        /// </summary>
        public void ClearL03Status()
        {
            _CalcL03Status = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// Per-divine L array, twice STR_DIVINE.Count long, with the L minimum.
        /// </summary>
        public void ClearLDivine()
        {
            _CalcLDivine = DataSetDef.SetInitialize<int>(DataSetDef.STR_DIVINE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        public void ClearL04Status()
        {
            _CalcL04Status = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_L);
        }
        /// <summary>
        /// Resets the M group in one call. Its tribe, 1, 030, 03Status and Divine fields parallel
        /// the fields the L group clears in separate methods, and they are followed by the numbered
        /// M04x fields.
        /// </summary>
        public void ClearM()
        {
            _CalcMTribe = DataSetDef.SetInitialize<int>(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM1 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM030 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM03Status = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcMDivine = DataSetDef.SetInitialize<int>(DataSetDef.STR_DIVINE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_M);
            // M046 takes its own constant; M047 and M048 use the group minimum.
            _CalcM046 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M046);
            _CalcM047 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM048 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM049 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M046);
        }
        /// <summary>
        /// M050 to M053 are cleared apart from ClearM, so ClearM leaves them untouched.
        /// </summary>
        public void ClearM050()
        {
            _CalcM050 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM051 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM052 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM053 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
        }
        /// <summary>
        /// Same pattern for M060 to M063, all with the group minimum.
        /// </summary>
        public void ClearM060()
        {
            _CalcM060 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM061 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM062 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
            _CalcM063 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_M);
        }
        /// <summary>
        /// Resets the N group's tribe, status and divine arrays and its two single-slot fields, all
        /// with MIN_BATTLESKILLWORK_N, in the same layout as the first five M fields.
        /// </summary>
        public void ClearN()
        {
            _CalcNTribe = DataSetDef.SetInitialize<int>(DataSetDef.STR_TRIBE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_N);
            _CalcN1 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_N);
            _CalcN030 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_N);
            _CalcN03Status = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_N);
            _CalcNDivine = DataSetDef.SetInitialize<int>(DataSetDef.STR_DIVINE.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_N);
        }
        /// <summary>
        /// Resets the O fields, each with its own constant; O003_2 shares the O003 constant with
        /// its base field.
        /// </summary>
        public void ClearO()
        {
            _CalcO001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_O001);
            _CalcO002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_O002);
            _CalcO003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_O003);
            _CalcO003_2 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_O003);
            _CalcO004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_O004);
        }
        /// <summary>
        /// P001 and P002 share the group minimum while P010 has its own.
        /// </summary>
        public void ClearP()
        {
            _CalcP001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_P);
            _CalcP002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_P);
            _CalcP010 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_P010);
        }
        /// <summary>
        /// Resets Q001 and Q002 with the Q minimum.
        /// </summary>
        public void ClearQ()
        {
            _CalcQ001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Q);
            _CalcQ002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Q);
        }
        /// <summary>
        /// Resets R001 to R006, each with its own constant.
        /// </summary>
        public void ClearR()
        {
            _CalcR001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_R001);
            _CalcR002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_R002);
            _CalcR003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_R003);
            // The only fixed-size field here whose length is not 2: it takes
            // COUNT_BATTLESKILLWORK_R004, so changing that constant resizes this field on every
            // ClearR call.
            _CalcR004 = DataSetDef.SetInitialize<int>(DataSetDef.COUNT_BATTLESKILLWORK_R004, DataSetDef.MIN_BATTLESKILLWORK_R004);
            _CalcR005 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_R005);
            _CalcR006 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_R006);
        }
        /// <summary>
        /// Resets the per-status S array, twice STR_STATUS.Count long, the sole S field cleared
        /// here.
        /// </summary>
        public void ClearS()
        {
            _CalcSStatus = DataSetDef.SetInitialize<int>(DataSetDef.STR_STATUS.Count * 2, DataSetDef.MIN_BATTLESKILLWORK_S);
        }
        /// <summary>
        /// Resets T001 to T004 with the T minimum.
        /// </summary>
        public void ClearT()
        {
            _CalcT001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_T);
            _CalcT002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_T);
            _CalcT003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_T);
            _CalcT004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_T);
        }
        /// <summary>
        /// Resets X001 to X006 with the X minimum.
        /// </summary>
        public void ClearX()
        {
            _CalcX001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_X);
            _CalcX002 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_X);
            _CalcX003 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_X);
            _CalcX004 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_X);
            _CalcX005 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_X);
            _CalcX006 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_X);
        }
        /// <summary>
        /// Resets the single Y field with the Y minimum.
        /// </summary>
        public void ClearY()
        {
            _CalcY001 = DataSetDef.SetInitialize<int>(2, DataSetDef.MIN_BATTLESKILLWORK_Y);
        }
    }
}
