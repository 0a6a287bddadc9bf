/*
 * Exposes integer lists on BattleSkillWork through getters that resize the backing list and limit
 * its entries before returning it. Most lists are sized by DataSetDef.SetList to two entries, and
 * entries 0 and 1 are clamped in place with Math.Max and then Math.Min against a bound pair from
 * DataSetDef. Lists tied to STR_TRIBE, STR_STATUS or STR_DIVINE are sized to twice that
 * collection's count and passed to DataSetDef.CompListInt with bounds, and CalcR004 is only sized.
 * Setters store the given list unchanged, so limits apply only on the next read. Every property
 * carries IgnoreDataMember, so data-contract serialization skips them.
 */
namespace DataSet
{
    /// <summary>
    /// BattleSkillWork
    /// </summary>
    public partial class BattleSkillWork : DataSetBase
    {
        /// <summary>
        /// CalcMTribe
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcMTribe { get { _CalcMTribe = DataSetDef.SetList(_CalcMTribe, DataSetDef.STR_TRIBE.Count * 2, 0);
 // Runs after SetList has reassigned _CalcMTribe, asked for DataSetDef.STR_TRIBE.Count * 2 entries
 // with 0 as its third argument. For example, a STR_TRIBE of 6 names gives a request for 12
 // entries. CompListInt then gets 2 and a four-element array that repeats the _L minimum and
 // maximum. A new bounds array is allocated on every read.
 DataSetDef.CompListInt(_CalcMTribe, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
 // The getter returns the stored list itself, not a copy, so a caller who edits it changes this
 // object. The setter assigns the reference with no checks, and any value out of range stays in
 // the list until the next get calls CompListInt again.
 return _CalcMTribe; } set { _CalcMTribe = value; } }
        /// <summary>
        /// CalcM1
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM1 { get { _CalcM1 = DataSetDef.SetList(_CalcM1, 2);
        // Clamps entry 0 into the M range by taking Math.Max with the minimum and then Math.Min
        // with the maximum. With bounds of -100 and 100, a stored 250 becomes Max(-100, 250) = 250
        // and then Min(100, 250) = 100, while -300 becomes -100. This indexing relies on SetList
        // leaving at least two entries; a shorter list makes the List indexer throw
        // ArgumentOutOfRangeException.
        _CalcM1[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM1[0]));
        // Entry 1 is clamped on its own with the same M bounds. The two entries are never compared
        // or reordered, so a pair such as 80 and 20 keeps that order.
        _CalcM1[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM1[1]));
        // The clamped values are written back into the list the field now holds, so reading this
        // property changes stored state. A later read finds the values already in range and leaves
        // them as they are.
        return _CalcM1; } set { _CalcM1 = value; } }
        /// <summary>
        /// CalcM030
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM030 { get { _CalcM030 = DataSetDef.SetList(_CalcM030, 2);
        // Uses the same M bound pair as CalcM1, so changing those DataSetDef constants changes the
        // limits on both properties at once.
        _CalcM030[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM030[0]));
        _CalcM030[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM030[1]));
        return _CalcM030; } set { _CalcM030 = value; } }
        /// <summary>
        /// CalcM03Status
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM03Status { get { _CalcM03Status = DataSetDef.SetList(_CalcM03Status, DataSetDef.STR_STATUS.Count * 2, 0);
 // Sized from STR_STATUS instead of STR_TRIBE, which gives two slots per status name. It is
 // bounded by the M pair, not the _L pair that the tribe and divine lists pass to CompListInt.
 DataSetDef.CompListInt(_CalcM03Status, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_M, DataSetDef.MAX_BATTLESKILLWORK_M, DataSetDef.MIN_BATTLESKILLWORK_M, DataSetDef.MAX_BATTLESKILLWORK_M });
 // As with the other collection-sized lists, a caller edit made after this return is not
 // range-checked until the property is read again.
 return _CalcM03Status; } set { _CalcM03Status = value; } }
        /// <summary>
        /// CalcMDivine
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcMDivine { get { _CalcMDivine = DataSetDef.SetList(_CalcMDivine, DataSetDef.STR_DIVINE.Count * 2, 0);
 // Asks for twice the length of DataSetDef.STR_DIVINE and gives CompListInt the _L pair, as
 // CalcMTribe does. A STR_DIVINE of 4 names yields a request for 8 entries.
 DataSetDef.CompListInt(_CalcMDivine, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
 return _CalcMDivine; } set { _CalcMDivine = value; } }
        /// <summary>
        /// CalcM046
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM046 { get { _CalcM046 = DataSetDef.SetList(_CalcM046, 2);
        // Clamps with its own M046 bound pair rather than the shared M pair used by the nearby
        // lists. CalcM049 reuses this same M046 pair.
        _CalcM046[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M046, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM046[0]));
        _CalcM046[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M046, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM046[1]));
        return _CalcM046; } set { _CalcM046 = value; } }
        /// <summary>
        /// CalcM047
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM047 { get { _CalcM047 = DataSetDef.SetList(_CalcM047, 2);
        // Returns to the shared M bounds. CalcM048, CalcM050 through CalcM053 and CalcM060 through
        // CalcM063 use the same pair.
        _CalcM047[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM047[0]));
        _CalcM047[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM047[1]));
        return _CalcM047; } set { _CalcM047 = value; } }
        /// <summary>
        /// CalcM048
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM048 { get { _CalcM048 = DataSetDef.SetList(_CalcM048, 2);
        // Math.Max runs before Math.Min. If a MIN constant were set above its MAX, the result
        // would always equal the MAX value, whatever was stored.
        _CalcM048[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM048[0]));
        _CalcM048[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM048[1]));
        return _CalcM048; } set { _CalcM048 = value; } }
        /// <summary>
        /// CalcM049
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM049 { get { _CalcM049 = DataSetDef.SetList(_CalcM049, 2);
        // Uses the M046 constants rather than a pair of its own, so CalcM046 and CalcM049 always
        // get the same limits.
        _CalcM049[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M046, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM049[0]));
        _CalcM049[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M046, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M046, _CalcM049[1]));
        return _CalcM049; } set { _CalcM049 = value; } }
        /// <summary>
        /// CalcM050
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM050 { get { _CalcM050 = DataSetDef.SetList(_CalcM050, 2);
        // The two index writes make CalcM050 keep exactly two meaningful entries. Any entries
        // SetList leaves beyond index 1 are returned without being clamped.
        _CalcM050[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM050[0]));
        _CalcM050[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM050[1]));
        return _CalcM050; } set { _CalcM050 = value; } }
        /// <summary>
        /// CalcM051
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM051 { get { _CalcM051 = DataSetDef.SetList(_CalcM051, 2);
        _CalcM051[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM051[0]));
        _CalcM051[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM051[1]));
        return _CalcM051; } set { _CalcM051 = value; } }
        /// <summary>
        /// CalcM052
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM052 { get { _CalcM052 = DataSetDef.SetList(_CalcM052, 2);
        // Same getter pattern as the other M two-entry lists: resize, clamp index 0, clamp index
        // 1, then return the field.
        _CalcM052[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM052[0]));
        _CalcM052[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM052[1]));
        return _CalcM052; } set { _CalcM052 = value; } }
        /// <summary>
        /// CalcM053
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM053 { get { _CalcM053 = DataSetDef.SetList(_CalcM053, 2);
        _CalcM053[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM053[0]));
        _CalcM053[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM053[1]));
        return _CalcM053; } set { _CalcM053 = value; } }
        /// <summary>
        /// CalcM060
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM060 { get { _CalcM060 = DataSetDef.SetList(_CalcM060, 2);
        // CalcM060 through CalcM063 differ only in their backing field. Each one clamps against
        // MIN_BATTLESKILLWORK_M and MAX_BATTLESKILLWORK_M.
        _CalcM060[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM060[0]));
        _CalcM060[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM060[1]));
        return _CalcM060; } set { _CalcM060 = value; } }
        /// <summary>
        /// CalcM061
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM061 { get { _CalcM061 = DataSetDef.SetList(_CalcM061, 2);
        _CalcM061[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM061[0]));
        _CalcM061[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM061[1]));
        return _CalcM061; } set { _CalcM061 = value; } }
        /// <summary>
        /// CalcM062
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM062 { get { _CalcM062 = DataSetDef.SetList(_CalcM062, 2);
        _CalcM062[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM062[0]));
        _CalcM062[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM062[1]));
        return _CalcM062; } set { _CalcM062 = value; } }
        /// <summary>
        /// CalcM063
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcM063 { get { _CalcM063 = DataSetDef.SetList(_CalcM063, 2);
        _CalcM063[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM063[0]));
        _CalcM063[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_M, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_M, _CalcM063[1]));
        return _CalcM063; } set { _CalcM063 = value; } }
        /// <summary>
        /// CalcNTribe
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcNTribe { get { _CalcNTribe = DataSetDef.SetList(_CalcNTribe, DataSetDef.STR_TRIBE.Count * 2, 0);
 // This opens the N group, but the tribe list is still checked against the _L pair that CalcMTribe
 // passes, not MIN and MAX_BATTLESKILLWORK_N. It is sized the same way, to STR_TRIBE.Count * 2.
 DataSetDef.CompListInt(_CalcNTribe, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
 return _CalcNTribe; } set { _CalcNTribe = value; } }
        /// <summary>
        /// CalcN1
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcN1 { get { _CalcN1 = DataSetDef.SetList(_CalcN1, 2);
        // The N two-entry lists clamp with the N bounds. With N bounds of 0 and 50, a stored pair
        // of 60 and -5 comes back as 50 and 0.
        _CalcN1[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_N, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN1[0]));
        _CalcN1[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_N, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN1[1]));
        return _CalcN1; } set { _CalcN1 = value; } }
        /// <summary>
        /// CalcN030
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcN030 { get { _CalcN030 = DataSetDef.SetList(_CalcN030, 2);
        // CalcN030 shares the N pair with CalcN1, so the two can only be limited differently by
        // giving one of them new constants.
        _CalcN030[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_N, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN030[0]));
        _CalcN030[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_N, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_N, _CalcN030[1]));
        return _CalcN030; } set { _CalcN030 = value; } }
        /// <summary>
        /// CalcN03Status
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcN03Status { get { _CalcN03Status = DataSetDef.SetList(_CalcN03Status, DataSetDef.STR_STATUS.Count * 2, 0);
 // Unlike CalcNTribe and CalcNDivine, the status list in the N group passes the N bounds to
 // CompListInt. Its size is STR_STATUS.Count * 2.
 DataSetDef.CompListInt(_CalcN03Status, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_N, DataSetDef.MAX_BATTLESKILLWORK_N, DataSetDef.MIN_BATTLESKILLWORK_N, DataSetDef.MAX_BATTLESKILLWORK_N });
 return _CalcN03Status; } set { _CalcN03Status = value; } }
        /// <summary>
        /// CalcNDivine
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcNDivine { get { _CalcNDivine = DataSetDef.SetList(_CalcNDivine, DataSetDef.STR_DIVINE.Count * 2, 0);
 // Uses the _L pair, as every tribe and divine list in this class does, in both the M and N
 // groups.
 DataSetDef.CompListInt(_CalcNDivine, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L });
 return _CalcNDivine; } set { _CalcNDivine = value; } }
        /// <summary>
        /// CalcO001
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcO001 { get { _CalcO001 = DataSetDef.SetList(_CalcO001, 2);
        // CalcO001, CalcO002 and CalcO004 each clamp against their own numbered bound pair, so
        // their ranges can be tuned one at a time.
        _CalcO001[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O001, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O001, _CalcO001[0]));
        _CalcO001[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O001, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O001, _CalcO001[1]));
        return _CalcO001; } set { _CalcO001 = value; } }
        /// <summary>
        /// CalcO002
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcO002 { get { _CalcO002 = DataSetDef.SetList(_CalcO002, 2);
        _CalcO002[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O002, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O002, _CalcO002[0]));
        _CalcO002[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O002, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O002, _CalcO002[1]));
        return _CalcO002; } set { _CalcO002 = value; } }
        /// <summary>
        /// CalcO003
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcO003 { get { _CalcO003 = DataSetDef.SetList(_CalcO003, 2);
        // CalcO003 and CalcO003_2 both clamp with the O003 constants, so they always get identical
        // ranges.
        _CalcO003[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O003, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003[0]));
        _CalcO003[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O003, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003[1]));
        return _CalcO003; } set { _CalcO003 = value; } }
        /// <summary>
        /// CalcO003_2
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcO003_2 { get { _CalcO003_2 = DataSetDef.SetList(_CalcO003_2, 2);
        // Same O003 clamp as CalcO003, applied to its own backing field. Editing one list never
        // changes the other.
        _CalcO003_2[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O003, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003_2[0]));
        _CalcO003_2[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O003, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O003, _CalcO003_2[1]));
        return _CalcO003_2; } set { _CalcO003_2 = value; } }
        /// <summary>
        /// CalcO004
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcO004 { get { _CalcO004 = DataSetDef.SetList(_CalcO004, 2);
        // Uses the O004 bound pair. Entry 0 is clamped before entry 1, but neither result depends
        // on the other.
        _CalcO004[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O004, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O004, _CalcO004[0]));
        _CalcO004[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_O004, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_O004, _CalcO004[1]));
        return _CalcO004; } set { _CalcO004 = value; } }
        /// <summary>
        /// CalcP001
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcP001 { get { _CalcP001 = DataSetDef.SetList(_CalcP001, 2);
        // CalcP001 and CalcP002 share the P bound pair. CalcP010 has its own P010 pair.
        _CalcP001[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP001[0]));
        _CalcP001[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP001[1]));
        return _CalcP001; } set { _CalcP001 = value; } }
        /// <summary>
        /// CalcP002
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcP002 { get { _CalcP002 = DataSetDef.SetList(_CalcP002, 2);
        _CalcP002[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP002[0]));
        _CalcP002[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P, _CalcP002[1]));
        return _CalcP002; } set { _CalcP002 = value; } }
        /// <summary>
        /// CalcP010
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcP010 { get { _CalcP010 = DataSetDef.SetList(_CalcP010, 2);
        // Clamps with the P010 constants. A value exactly equal to either bound passes through
        // both Math calls unchanged.
        _CalcP010[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P010, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P010, _CalcP010[0]));
        _CalcP010[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_P010, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_P010, _CalcP010[1]));
        return _CalcP010; } set { _CalcP010 = value; } }
        /// <summary>
        /// CalcQ001
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcQ001 { get { _CalcQ001 = DataSetDef.SetList(_CalcQ001, 2);
        // CalcQ001 and CalcQ002 both use the Q bounds, so one change to those constants affects
        // both lists.
        _CalcQ001[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ001[0]));
        _CalcQ001[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ001[1]));
        return _CalcQ001; } set { _CalcQ001 = value; } }
        /// <summary>
        /// CalcQ002
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcQ002 { get { _CalcQ002 = DataSetDef.SetList(_CalcQ002, 2);
        _CalcQ002[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ002[0]));
        _CalcQ002[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Q, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Q, _CalcQ002[1]));
        return _CalcQ002; } set { _CalcQ002 = value; } }
        /// <summary>
        /// CalcR001
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcR001 { get { _CalcR001 = DataSetDef.SetList(_CalcR001, 2);
        // Each R two-entry list uses its own numbered bound pair, from R001 to R006, except
        // CalcR004.
        _CalcR001[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R001, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R001, _CalcR001[0]));
        _CalcR001[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R001, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R001, _CalcR001[1]));
        return _CalcR001; } set { _CalcR001 = value; } }
        /// <summary>
        /// CalcR002
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcR002 { get { _CalcR002 = DataSetDef.SetList(_CalcR002, 2);
        _CalcR002[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R002, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R002, _CalcR002[0]));
        _CalcR002[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R002, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R002, _CalcR002[1]));
        return _CalcR002; } set { _CalcR002 = value; } }
        /// <summary>
        /// CalcR003
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcR003 { get { _CalcR003 = DataSetDef.SetList(_CalcR003, 2);
        _CalcR003[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R003, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R003, _CalcR003[0]));
        _CalcR003[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R003, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R003, _CalcR003[1]));
        return _CalcR003; } set { _CalcR003 = value; } }
        /// <summary>
        /// CalcR004
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcR004 { get { _CalcR004 = DataSetDef.SetList(_CalcR004, DataSetDef.COUNT_BATTLESKILLWORK_R004);
 // Only sized, to DataSetDef.COUNT_BATTLESKILLWORK_R004 entries. No entry is clamped and
 // CompListInt is not called, so the entries come back as stored, and the list does not have to
 // hold two entries.
 return _CalcR004; } set { _CalcR004 = value; } }
        /// <summary>
        /// CalcR005
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcR005 { get { _CalcR005 = DataSetDef.SetList(_CalcR005, 2);
        // Clamps with the R005 pair. It differs from CalcR004 just above, which skips range
        // limiting entirely.
        _CalcR005[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R005, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R005, _CalcR005[0]));
        _CalcR005[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R005, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R005, _CalcR005[1]));
        return _CalcR005; } set { _CalcR005 = value; } }
        /// <summary>
        /// CalcR006
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcR006 { get { _CalcR006 = DataSetDef.SetList(_CalcR006, 2);
        // Uses the R006 constants, which make the last numbered pair in the R group.
        _CalcR006[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R006, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R006, _CalcR006[0]));
        _CalcR006[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_R006, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_R006, _CalcR006[1]));
        return _CalcR006; } set { _CalcR006 = value; } }
        /// <summary>
        /// CalcSStatus
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcSStatus { get { _CalcSStatus = DataSetDef.SetList(_CalcSStatus, DataSetDef.STR_STATUS.Count * 2, 0);
 // The only S-bounded property here. It is sized by STR_STATUS.Count * 2, like the M and N status
 // lists, and checked by CompListInt against the S minimum and maximum.
 DataSetDef.CompListInt(_CalcSStatus, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_S, DataSetDef.MAX_BATTLESKILLWORK_S, DataSetDef.MIN_BATTLESKILLWORK_S, DataSetDef.MAX_BATTLESKILLWORK_S });
 return _CalcSStatus; } set { _CalcSStatus = value; } }
        /// <summary>
        /// CalcT001
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcT001 { get { _CalcT001 = DataSetDef.SetList(_CalcT001, 2);
        // CalcT001 through CalcT004 all clamp against the shared T bounds, and each keeps its own
        // backing list.
        _CalcT001[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT001[0]));
        _CalcT001[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT001[1]));
        return _CalcT001; } set { _CalcT001 = value; } }
        /// <summary>
        /// CalcT002
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcT002 { get { _CalcT002 = DataSetDef.SetList(_CalcT002, 2);
        _CalcT002[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT002[0]));
        _CalcT002[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT002[1]));
        return _CalcT002; } set { _CalcT002 = value; } }
        /// <summary>
        /// CalcT003
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcT003 { get { _CalcT003 = DataSetDef.SetList(_CalcT003, 2);
        _CalcT003[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT003[0]));
        _CalcT003[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT003[1]));
        return _CalcT003; } set { _CalcT003 = value; } }
        /// <summary>
        /// CalcT004
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcT004 { get { _CalcT004 = DataSetDef.SetList(_CalcT004, 2);
        _CalcT004[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT004[0]));
        _CalcT004[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_T, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_T, _CalcT004[1]));
        // The T lists return their fields after clamping. Because a setter can store a list that
        // is later edited, the in-range guarantee holds only right after a get.
        return _CalcT004; } set { _CalcT004 = value; } }
        /// <summary>
        /// CalcX001
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
        public System.Collections.Generic.List<int> CalcX001 { get { _CalcX001 = DataSetDef.SetList(_CalcX001, 2);
        // Clamps with the X bound pair, which no other property in this group uses.
        _CalcX001[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX001[0]));
        _CalcX001[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX001[1]));
        // Returns the clamped _CalcX001 reference, and the setter replaces it without validation,
        // like every other property here.
        return _CalcX001; } set { _CalcX001 = value; } }
    }
}
