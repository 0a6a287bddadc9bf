/*
 * Keeps forty-two two-slot integer work lists for battle skill calculation and bounds their first
 * two entries whenever one is read. Each getter passes its backing field through
 * DataSetDef.SetList with a size of 2 and stores the result back in the field. It then clamps
 * indexes 0 and 1 in place and returns that same stored list. The X-numbered lists use the
 * MIN/MAX_BATTLESKILLWORK_X pair, CalcY001 uses the _Y pair, and the Z-numbered lists use the _Z
 * pair. Setters store the list they are given without checks, so the bounds apply only from the
 * next read, and data-contract serialization skips these properties.
 */
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// 計算用ワーク
    /// </summary>
    public partial class BattleSkillWork : DataSetBase
    {
        /// <summary>
        /// IgnoreDataMember keeps this property out of data-contract serialization, so its getter,
        /// and with it the clamping, does not run when such a serializer processes the object.
        /// </summary>
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcX002
        {
            // Reading has side effects: the field is replaced by SetList's result and entries 0
            // and 1 are overwritten with their clamped values. The index writes right after
            // SetList need at least two entries; otherwise the getter throws before returning.
            get { _CalcX002 = DataSetDef.SetList<int>(_CalcX002, 2); _CalcX002[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX002[0])); _CalcX002[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX002[1])); return _CalcX002; }
            // Any list is accepted here, including one with values outside the X bounds or more
            // than two entries; nothing is checked until the getter runs.
            set { _CalcX002 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcX003
        {
            // Clamping is Min(MAX, Max(MIN, v)). With X bounds of, say, 0 and 100, a stored -7
            // becomes Max(0,-7)=0 and then Min(100,0)=0, 250 becomes 100, and 42 passes through
            // unchanged.
            get { _CalcX003 = DataSetDef.SetList<int>(_CalcX003, 2); _CalcX003[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX003[0])); _CalcX003[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX003[1])); return _CalcX003; }
            set { _CalcX003 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcX004
        {
            // Only indexes 0 and 1 are clamped; entries at index 2 and beyond are not touched by
            // this getter.
            get { _CalcX004 = DataSetDef.SetList<int>(_CalcX004, 2); _CalcX004[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX004[0])); _CalcX004[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX004[1])); return _CalcX004; }
            set { _CalcX004 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcX005
        {
            // The getter returns the stored list itself, so an out-of-range value a caller writes
            // into the result stays in the field until the next read of CalcX005 clamps it.
            get { _CalcX005 = DataSetDef.SetList<int>(_CalcX005, 2); _CalcX005[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX005[0])); _CalcX005[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX005[1])); return _CalcX005; }
            set { _CalcX005 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcX006
        {
            // If MIN_BATTLESKILLWORK_X were greater than MAX, Max(MIN, v) would always exceed MAX
            // and every slot would read back as MAX; the range only holds while MIN ≤ MAX.
            get { _CalcX006 = DataSetDef.SetList<int>(_CalcX006, 2); _CalcX006[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX006[0])); _CalcX006[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_X, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_X, _CalcX006[1])); return _CalcX006; }
            set { _CalcX006 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcY001
        {
            // This is the only list bounded by the Y pair, so a value moved between it and an X or
            // Z list can change on the next read if the ranges differ.
            get { _CalcY001 = DataSetDef.SetList<int>(_CalcY001, 2); _CalcY001[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Y, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Y, _CalcY001[0])); _CalcY001[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Y, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Y, _CalcY001[1])); return _CalcY001; }
            set { _CalcY001 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ001
        {
            // CalcZ001 through CalcZ036 all share MIN_BATTLESKILLWORK_Z and MAX_BATTLESKILLWORK_Z,
            // so changing either constant changes the range of all thirty-six at once.
            get { _CalcZ001 = DataSetDef.SetList<int>(_CalcZ001, 2); _CalcZ001[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ001[0])); _CalcZ001[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ001[1])); return _CalcZ001; }
            set { _CalcZ001 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ002
        {
            // SetList must run before the two index writes; indexing the raw field first would
            // touch whatever the setter stored, possibly null or shorter than two entries.
            get { _CalcZ002 = DataSetDef.SetList<int>(_CalcZ002, 2); _CalcZ002[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ002[0])); _CalcZ002[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ002[1])); return _CalcZ002; }
            set { _CalcZ002 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ003
        {
            // Each slot is clamped on its own and no relation between them is kept; slot 0 may end
            // up above, equal to or below slot 1.
            get { _CalcZ003 = DataSetDef.SetList<int>(_CalcZ003, 2); _CalcZ003[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ003[0])); _CalcZ003[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ003[1])); return _CalcZ003; }
            set { _CalcZ003 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ004
        {
            // With Z bounds of, say, -50 and 50, stored values {-80, 30} read back as {-50, 30},
            // and the -50 is written into the list, so the -80 is lost.
            get { _CalcZ004 = DataSetDef.SetList<int>(_CalcZ004, 2); _CalcZ004[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ004[0])); _CalcZ004[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ004[1])); return _CalcZ004; }
            set { _CalcZ004 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ005
        {
            // Each index assignment on a List<int> advances its version even when the value is
            // unchanged, so reading CalcZ005 during a foreach over the same list makes that loop
            // throw InvalidOperationException.
            get { _CalcZ005 = DataSetDef.SetList<int>(_CalcZ005, 2); _CalcZ005[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ005[0])); _CalcZ005[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ005[1])); return _CalcZ005; }
            set { _CalcZ005 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ006
        {
            get { _CalcZ006 = DataSetDef.SetList<int>(_CalcZ006, 2); _CalcZ006[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ006[0])); _CalcZ006[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ006[1])); return _CalcZ006; }
            // The caller's reference is kept rather than a copy, so the caller's later edits to
            // that list show up here and are clamped on the next read.
            set { _CalcZ006 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ007
        {
            // Each access runs SetList and four Math calls; code that reads both slots in a loop
            // can fetch the list once into a local.
            get { _CalcZ007 = DataSetDef.SetList<int>(_CalcZ007, 2); _CalcZ007[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ007[0])); _CalcZ007[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ007[1])); return _CalcZ007; }
            set { _CalcZ007 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ008
        {
            // Writing CalcZ008[1] = x runs this getter first, so both slots are clamped before x
            // is stored, and x itself stays unclamped until the following read.
            get { _CalcZ008 = DataSetDef.SetList<int>(_CalcZ008, 2); _CalcZ008[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ008[0])); _CalcZ008[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ008[1])); return _CalcZ008; }
            set { _CalcZ008 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ009
        {
            // If one List<int> is assigned to CalcZ009 and to an X list, each getter clamps the
            // shared entries with its own bounds, so the values seen depend on which property was
            // read last.
            get { _CalcZ009 = DataSetDef.SetList<int>(_CalcZ009, 2); _CalcZ009[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ009[0])); _CalcZ009[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ009[1])); return _CalcZ009; }
            set { _CalcZ009 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ010
        {
            get { _CalcZ010 = DataSetDef.SetList<int>(_CalcZ010, 2); _CalcZ010[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ010[0])); _CalcZ010[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ010[1])); return _CalcZ010; }
            set { _CalcZ010 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ011
        {
            // With Z bounds of, say, 1 and 9, a stored {0, 10} reads back as {1, 9}: Max(1,0)=1,
            // Min(9,1)=1 for slot 0, and Max(1,10)=10, Min(9,10)=9 for slot 1.
            get { _CalcZ011 = DataSetDef.SetList<int>(_CalcZ011, 2); _CalcZ011[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ011[0])); _CalcZ011[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ011[1])); return _CalcZ011; }
            set { _CalcZ011 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ012
        {
            // Clamping saturates rather than rejects, so the caller gets no error or flag when a
            // value was out of range.
            get { _CalcZ012 = DataSetDef.SetList<int>(_CalcZ012, 2); _CalcZ012[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ012[0])); _CalcZ012[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ012[1])); return _CalcZ012; }
            set { _CalcZ012 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ013
        {
            // The field is assigned from SetList before clamping, so the clamped values land in
            // the list that is kept and returned.
            get { _CalcZ013 = DataSetDef.SetList<int>(_CalcZ013, 2); _CalcZ013[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ013[0])); _CalcZ013[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ013[1])); return _CalcZ013; }
            set { _CalcZ013 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ014
        {
            // A read writes both the field and the list entries, and no lock is taken, so
            // concurrent readers and writers of one instance can interleave these steps.
            get { _CalcZ014 = DataSetDef.SetList<int>(_CalcZ014, 2); _CalcZ014[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ014[0])); _CalcZ014[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ014[1])); return _CalcZ014; }
            set { _CalcZ014 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ015
        {
            // Values already within the Z bounds pass through Max and Min unchanged, so repeated
            // reads are stable once a value has been clamped.
            get { _CalcZ015 = DataSetDef.SetList<int>(_CalcZ015, 2); _CalcZ015[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ015[0])); _CalcZ015[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ015[1])); return _CalcZ015; }
            set { _CalcZ015 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ016
        {
            get { _CalcZ016 = DataSetDef.SetList<int>(_CalcZ016, 2); _CalcZ016[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ016[0])); _CalcZ016[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ016[1])); return _CalcZ016; }
            // Assigning null stores null; the next read hands that null straight to SetList with
            // size 2.
            set { _CalcZ016 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ017
        {
            // Both bounds are inclusive: a value equal to MIN or MAX survives Max and Min as is.
            get { _CalcZ017 = DataSetDef.SetList<int>(_CalcZ017, 2); _CalcZ017[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ017[0])); _CalcZ017[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ017[1])); return _CalcZ017; }
            set { _CalcZ017 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ018
        {
            // Math.Min and Math.Max only compare, so even int.MinValue or int.MaxValue in a slot
            // is pulled to the Z bounds without overflow.
            get { _CalcZ018 = DataSetDef.SetList<int>(_CalcZ018, 2); _CalcZ018[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ018[0])); _CalcZ018[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ018[1])); return _CalcZ018; }
            set { _CalcZ018 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ019
        {
            // The getter, not the setter, enforces the range, so _CalcZ019 can hold out-of-range
            // values that no reader of the property receives.
            get { _CalcZ019 = DataSetDef.SetList<int>(_CalcZ019, 2); _CalcZ019[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ019[0])); _CalcZ019[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ019[1])); return _CalcZ019; }
            set { _CalcZ019 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ020
        {
            // If the setter stores {7, -3} and the Z bounds are 0 and 5, and SetList leaves both
            // values in place, the next read turns slot 0 into 5 and slot 1 into 0, then stores
            // and returns that list.
            get { _CalcZ020 = DataSetDef.SetList<int>(_CalcZ020, 2); _CalcZ020[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ020[0])); _CalcZ020[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ020[1])); return _CalcZ020; }
            set { _CalcZ020 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ021
        {
            // An expression such as CalcZ021[0] > CalcZ021[1] calls the getter twice, running
            // SetList and the clamps each time; both compared values are post-clamp.
            get { _CalcZ021 = DataSetDef.SetList<int>(_CalcZ021, 2); _CalcZ021[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ021[0])); _CalcZ021[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ021[1])); return _CalcZ021; }
            set { _CalcZ021 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ022
        {
            // Entries added to the returned list with Add are not bounded; only indexes 0 and 1
            // are clamped here.
            get { _CalcZ022 = DataSetDef.SetList<int>(_CalcZ022, 2); _CalcZ022[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ022[0])); _CalcZ022[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ022[1])); return _CalcZ022; }
            set { _CalcZ022 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ023
        {
            get { _CalcZ023 = DataSetDef.SetList<int>(_CalcZ023, 2); _CalcZ023[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ023[0])); _CalcZ023[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ023[1])); return _CalcZ023; }
            // No check or copy happens on assignment, so raw, possibly out-of-range lists enter
            // the object through here.
            set { _CalcZ023 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ024
        {
            // A value copied from one Z list to another is never changed by this clamp, since all
            // Z lists share the same bounds.
            get { _CalcZ024 = DataSetDef.SetList<int>(_CalcZ024, 2); _CalcZ024[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ024[0])); _CalcZ024[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ024[1])); return _CalcZ024; }
            set { _CalcZ024 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ025
        {
            // Max(MIN, v) lifts low values and Min(MAX, …) then caps high ones, so for any v the
            // result lies in [MIN, MAX] whenever MIN ≤ MAX.
            get { _CalcZ025 = DataSetDef.SetList<int>(_CalcZ025, 2); _CalcZ025[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ025[0])); _CalcZ025[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ025[1])); return _CalcZ025; }
            set { _CalcZ025 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ026
        {
            get { _CalcZ026 = DataSetDef.SetList<int>(_CalcZ026, 2); _CalcZ026[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ026[0])); _CalcZ026[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ026[1])); return _CalcZ026; }
            set { _CalcZ026 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ027
        {
            // To get a written slot bounded at once, assign it and then read the property once;
            // the read stores the clamped value.
            get { _CalcZ027 = DataSetDef.SetList<int>(_CalcZ027, 2); _CalcZ027[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ027[0])); _CalcZ027[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ027[1])); return _CalcZ027; }
            set { _CalcZ027 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ028
        {
            // The two clamp expressions differ only in the index, so a change to the bounds or to
            // the number of clamped slots has to be made in both, and in every sibling property.
            get { _CalcZ028 = DataSetDef.SetList<int>(_CalcZ028, 2); _CalcZ028[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ028[0])); _CalcZ028[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ028[1])); return _CalcZ028; }
            set { _CalcZ028 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ029
        {
            // With Z bounds of, say, -10 and 10, slots {10, -11} read back as {10, -10}; the 10
            // sits on the upper bound and is kept.
            get { _CalcZ029 = DataSetDef.SetList<int>(_CalcZ029, 2); _CalcZ029[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ029[0])); _CalcZ029[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ029[1])); return _CalcZ029; }
            set { _CalcZ029 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ030
        {
            // The size 2 passed to SetList matches the two index writes; if SetList yields fewer
            // than two entries, those writes throw.
            get { _CalcZ030 = DataSetDef.SetList<int>(_CalcZ030, 2); _CalcZ030[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ030[0])); _CalcZ030[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ030[1])); return _CalcZ030; }
            set { _CalcZ030 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ031
        {
            get { _CalcZ031 = DataSetDef.SetList<int>(_CalcZ031, 2); _CalcZ031[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ031[0])); _CalcZ031[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ031[1])); return _CalcZ031; }
            // Replacing the list drops the old reference from this object; callers still holding
            // the old list keep editing a list the property no longer returns.
            set { _CalcZ031 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ032
        {
            // CalcZ032[0] += 5 reads the clamped slot, adds 5 and stores the sum unclamped. With
            // an upper bound of 100 and a stored 98, the slot holds 103 until the next read brings
            // it back to 100.
            get { _CalcZ032 = DataSetDef.SetList<int>(_CalcZ032, 2); _CalcZ032[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ032[0])); _CalcZ032[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ032[1])); return _CalcZ032; }
            set { _CalcZ032 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ033
        {
            // The getter never returns null: a null from SetList would fail at the first index
            // write before the return.
            get { _CalcZ033 = DataSetDef.SetList<int>(_CalcZ033, 2); _CalcZ033[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ033[0])); _CalcZ033[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ033[1])); return _CalcZ033; }
            set { _CalcZ033 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ034
        {
            // Sign is not treated specially; with a lower bound of 0, for instance, every negative
            // slot reads back as 0.
            get { _CalcZ034 = DataSetDef.SetList<int>(_CalcZ034, 2); _CalcZ034[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ034[0])); _CalcZ034[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ034[1])); return _CalcZ034; }
            set { _CalcZ034 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ035
        {
            // Both slots share one Z pair, so there is no per-slot range here.
            get { _CalcZ035 = DataSetDef.SetList<int>(_CalcZ035, 2); _CalcZ035[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ035[0])); _CalcZ035[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ035[1])); return _CalcZ035; }
            set { _CalcZ035 = value; }
        }
        [IgnoreDataMember]
        public System.Collections.Generic.List<int> CalcZ036
        {
            // Like the other lists, this one is bounded only when read, so a value set here and
            // never read stays as stored.
            get { _CalcZ036 = DataSetDef.SetList<int>(_CalcZ036, 2); _CalcZ036[0] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ036[0])); _CalcZ036[1] = System.Math.Min(DataSetDef.MAX_BATTLESKILLWORK_Z, System.Math.Max(DataSetDef.MIN_BATTLESKILLWORK_Z, _CalcZ036[1])); return _CalcZ036; }
            set { _CalcZ036 = value; }
        }
    }
}
