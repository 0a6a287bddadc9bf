/*
 * Holds a battle skill's J, K and L working values as int lists. Each getter passes its stored
 * list through DataSetDef.SetList with a required length, stores the result back in the backing
 * field, and then forces the values into per-group bounds. Most fixed two-value lists are clamped
 * inline with Math.Min/Math.Max. The Unit lists and the lists sized from STR_SPECIAL, STR_TRIBE,
 * STR_STATUS and STR_DIVINE hold two values per entry and pass their bounds to
 * DataSetDef.CompListInt. Setters store the given list as it is, so bounds are applied only on the
 * next read, and every read writes back into this object's state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

namespace DataSet
{
    public partial class BattleSkillWork : DataSetBase
    {
            /// <summary>
            /// IgnoreDataMember, written as IgnoreDataMemberAttribute on the other properties but
            /// the same attribute, makes DataContractSerializer skip this property. Serializing
            /// through that serializer therefore does not run this getter or its bounds handling.
            /// </summary>
            [IgnoreDataMember]
            public List<int> CalcJ005Unit {
                get {
                    // Requests DIVISIONDATASET_DIVS * 2 elements, two per division. If
                    // DIVISIONDATASET_DIVS were 3, the request would be 6, read as pairs (0,1),
                    // (2,3) and (4,5). CompListInt is then given 2, which matches that layout, and
                    // a four-entry array holding a MIN/MAX for each of the two slots of a pair.
                    _CalcJ005Unit = DataSetDef.SetList<int>(_CalcJ005Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
                    // [JDT-030] 必要データ量＆補正クランプを足し算
                    DataSetDef.CompListInt(this._CalcJ005Unit, 2,
                        new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J,
                                    DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, });
                    // The getter returns the list now held in the field, so a caller that changes
                    // its elements changes this object directly. Those changes are checked against
                    // the bounds only on the next get.
                    return _CalcJ005Unit;
                }
                // The setter stores the caller's list reference without copying or checking it.
                // Values out of range, or a list of another length, stay as given until one of the
                // getters runs.
                set
                {
                    _CalcJ005Unit = value;
                }
            }
            /// <summary>
            /// Two-value J list clamped to the generic MIN/MAX_BATTLESKILLWORK_J range. CalcJ007
            /// and every J Unit list use the same range, so changing those two constants moves all
            /// of them together.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ006 {
                // Each read passes the stored list through SetList with length 2 and keeps what
                // comes back as the new backing list. Whatever SetList does to its length
                // therefore lands in the field, not just in the returned value.
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J~MAX_BATTLESKILLWORK_J
                    _CalcJ006 = DataSetDef.SetList<int>(_CalcJ006, 2);
                    // Math.Max raises the value to at least MIN, then Math.Min caps it at MAX.
                    // With bounds of 0 and 100, a stored 150 reads as 100 and -5 reads as 0. If
                    // MIN were above MAX, the result would always be MAX. Indexing [0] and [1]
                    // relies on SetList returning at least two elements.
                    _CalcJ006[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ006[0]));
                    // The second element gets the same clamp on its own; clamping one slot never
                    // moves the other. The clamped values are written back, so repeated reads
                    // return the same numbers.
                    _CalcJ006[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ006[1]));
                    // The list returned is the object stored in _CalcJ006, already clamped in
                    // place, not a copy.
                    return _CalcJ006;
                }
                set
                {
                    // Assigning here does not clamp; a value such as 150 stays stored until the
                    // next read of CalcJ006 pulls it back into range.
                    _CalcJ006 = value;
                }
            }
            /// <summary>
            /// Per-division counterpart of CalcJ006. It uses the generic J bounds for both slots of
            /// every pair rather than constants named for J006.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ006Unit {
                get {
                    // Same DIVISIONDATASET_DIVS * 2 length and CompListInt call as CalcJ005Unit.
                    // Changing the division count constant changes the requested length of every
                    // Unit list at once.
                    _CalcJ006Unit = DataSetDef.SetList<int>(_CalcJ006Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
                    // [JDT-030] 必要データ量＆補正クランプを足し算
                    DataSetDef.CompListInt(this._CalcJ006Unit, 2,
                        new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J,
                                    DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, });
                    // Returns the stored list after CompListInt has been given it, so the caller
                    // sees whatever state that call left.
                    return _CalcJ006Unit;
                }
                set
                {
                    _CalcJ006Unit = value;
                }
            }
            /// <summary>
            /// Two-value list sharing the generic J range with CalcJ006 and the Unit lists, not a
            /// J007-specific one.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ007 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J~MAX_BATTLESKILLWORK_J
                    _CalcJ007 = DataSetDef.SetList<int>(_CalcJ007, 2);
                    // Same clamp as in CalcJ006. For example, with bounds of -10 and 10, a stored
                    // -25 is rewritten as -10.
                    _CalcJ007[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ007[0]));
                    _CalcJ007[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ007[1]));
                    return _CalcJ007;
                }
                set
                {
                    _CalcJ007 = value;
                }
            }
            /// <summary>
            /// Per-division list for J007, with the same length rule and bounds as the other J Unit
            /// lists.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ007Unit {
                get {
                    // Each read passes the list through SetList again, so a list assigned with the
                    // wrong length goes through that step here before CompListInt sees it.
                    _CalcJ007Unit = DataSetDef.SetList<int>(_CalcJ007Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
                    // [JDT-030] 必要データ量＆補正クランプを足し算
                    DataSetDef.CompListInt(this._CalcJ007Unit, 2,
                        new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J,
                                    DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, });
                    return _CalcJ007Unit;
                }
                set
                {
                    _CalcJ007Unit = value;
                }
            }
            /// <summary>
            /// From CalcJ010 on, the numbered J lists clamp against constants named for their own
            /// number instead of the generic J range.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ010 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J010~MAX_BATTLESKILLWORK_J010
                    _CalcJ010 = DataSetDef.SetList<int>(_CalcJ010, 2);
                    // Clamps against the J010 constants. With bounds of 1 and 10, a stored 0 reads
                    // back as 1, and that 1 stays in the list.
                    _CalcJ010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J010, _CalcJ010[0]));
                    _CalcJ010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J010, _CalcJ010[1]));
                    return _CalcJ010;
                }
                set
                {
                    _CalcJ010 = value;
                }
            }
            /// <summary>
            /// Two-value list clamped to the J011 bounds, independent of every other group's
            /// constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ011 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J011~MAX_BATTLESKILLWORK_J011
                    _CalcJ011 = DataSetDef.SetList<int>(_CalcJ011, 2);
                    // Both slots use the same J011 pair; there are no separate bounds for the
                    // first and second value.
                    _CalcJ011[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J011, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J011, _CalcJ011[0]));
                    _CalcJ011[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J011, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J011, _CalcJ011[1]));
                    return _CalcJ011;
                }
                set
                {
                    _CalcJ011 = value;
                }
            }
            /// <summary>
            /// Two-value list with its own J012 bounds; the getter follows the CalcJ010 pattern
            /// exactly.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ012 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J012~MAX_BATTLESKILLWORK_J012
                    _CalcJ012 = DataSetDef.SetList<int>(_CalcJ012, 2);
                    _CalcJ012[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J012, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J012, _CalcJ012[0]));
                    _CalcJ012[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J012, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J012, _CalcJ012[1]));
                    return _CalcJ012;
                }
                set
                {
                    _CalcJ012 = value;
                }
            }
            /// <summary>
            /// Two-value list clamped to the J013 constants on every read.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ013 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J013~MAX_BATTLESKILLWORK_J013
                    _CalcJ013 = DataSetDef.SetList<int>(_CalcJ013, 2);
                    _CalcJ013[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J013, _CalcJ013[0]));
                    _CalcJ013[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J013, _CalcJ013[1]));
                    return _CalcJ013;
                }
                set
                {
                    _CalcJ013 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J014 constants; changing them affects only this
            /// property.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ014 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J014~MAX_BATTLESKILLWORK_J014
                    _CalcJ014 = DataSetDef.SetList<int>(_CalcJ014, 2);
                    _CalcJ014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J014, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J014, _CalcJ014[0]));
                    _CalcJ014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J014, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J014, _CalcJ014[1]));
                    return _CalcJ014;
                }
                set
                {
                    _CalcJ014 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J015 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ015 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J015~MAX_BATTLESKILLWORK_J015
                    _CalcJ015 = DataSetDef.SetList<int>(_CalcJ015, 2);
                    _CalcJ015[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J015, _CalcJ015[0]));
                    _CalcJ015[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J015, _CalcJ015[1]));
                    return _CalcJ015;
                }
                set
                {
                    _CalcJ015 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J016 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ016 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J016~MAX_BATTLESKILLWORK_J016
                    _CalcJ016 = DataSetDef.SetList<int>(_CalcJ016, 2);
                    _CalcJ016[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J016, _CalcJ016[0]));
                    _CalcJ016[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J016, _CalcJ016[1]));
                    return _CalcJ016;
                }
                set
                {
                    _CalcJ016 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J017 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ017 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J017~MAX_BATTLESKILLWORK_J017
                    _CalcJ017 = DataSetDef.SetList<int>(_CalcJ017, 2);
                    _CalcJ017[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J017, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J017, _CalcJ017[0]));
                    _CalcJ017[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J017, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J017, _CalcJ017[1]));
                    return _CalcJ017;
                }
                set
                {
                    _CalcJ017 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J018 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ018 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J018~MAX_BATTLESKILLWORK_J018
                    _CalcJ018 = DataSetDef.SetList<int>(_CalcJ018, 2);
                    _CalcJ018[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J018, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J018, _CalcJ018[0]));
                    _CalcJ018[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J018, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J018, _CalcJ018[1]));
                    return _CalcJ018;
                }
                set
                {
                    _CalcJ018 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J019 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ019 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J019~MAX_BATTLESKILLWORK_J019
                    _CalcJ019 = DataSetDef.SetList<int>(_CalcJ019, 2);
                    _CalcJ019[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J019, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J019, _CalcJ019[0]));
                    _CalcJ019[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J019, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J019, _CalcJ019[1]));
                    return _CalcJ019;
                }
                set
                {
                    _CalcJ019 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J020 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ020 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J020~MAX_BATTLESKILLWORK_J020
                    _CalcJ020 = DataSetDef.SetList<int>(_CalcJ020, 2);
                    _CalcJ020[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J020, _CalcJ020[0]));
                    _CalcJ020[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J020, _CalcJ020[1]));
                    return _CalcJ020;
                }
                set
                {
                    _CalcJ020 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J021 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ021 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J021~MAX_BATTLESKILLWORK_J021
                    _CalcJ021 = DataSetDef.SetList<int>(_CalcJ021, 2);
                    _CalcJ021[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J021, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J021, _CalcJ021[0]));
                    _CalcJ021[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J021, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J021, _CalcJ021[1]));
                    return _CalcJ021;
                }
                set
                {
                    _CalcJ021 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J022 constants. CalcJ022_2 below is not tied to these
            /// bounds.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ022 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J022~MAX_BATTLESKILLWORK_J022
                    _CalcJ022 = DataSetDef.SetList<int>(_CalcJ022, 2);
                    _CalcJ022[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J022, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J022, _CalcJ022[0]));
                    _CalcJ022[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J022, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J022, _CalcJ022[1]));
                    return _CalcJ022;
                }
                set
                {
                    _CalcJ022 = value;
                }
            }
            /// <summary>
            /// Unlike its neighbours, this list only goes through SetList with length 2 and is
            /// never clamped, so it returns any values that were set, whatever their size.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ022_2 {
                get {
                    // Without a clamp step, whatever SetList returns is stored and handed back
                    // unchanged.
                    _CalcJ022_2 = DataSetDef.SetList<int>(_CalcJ022_2, 2);
                    return _CalcJ022_2;
                }
                set
                {
                    _CalcJ022_2 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J023 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ023 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J023~MAX_BATTLESKILLWORK_J023
                    _CalcJ023 = DataSetDef.SetList<int>(_CalcJ023, 2);
                    _CalcJ023[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J023, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J023, _CalcJ023[0]));
                    _CalcJ023[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J023, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J023, _CalcJ023[1]));
                    return _CalcJ023;
                }
                set
                {
                    _CalcJ023 = value;
                }
            }
            /// <summary>
            /// Per-division list for J023, using the generic J bounds rather than the J023
            /// constants that CalcJ023 uses.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ023Unit {
                get {
                    // The length is DIVISIONDATASET_DIVS * 2, matching the other Unit lists, so
                    // pair k sits at indices 2k and 2k+1.
                    _CalcJ023Unit = DataSetDef.SetList<int>(_CalcJ023Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
                    // [JDT-030] 必要データ量＆補正クランプを足し算
                    DataSetDef.CompListInt(this._CalcJ023Unit, 2,
                        new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J,
                                    DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, });
                    return _CalcJ023Unit;
                }
                set
                {
                    _CalcJ023Unit = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J024 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ024 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J024~MAX_BATTLESKILLWORK_J024
                    _CalcJ024 = DataSetDef.SetList<int>(_CalcJ024, 2);
                    _CalcJ024[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, _CalcJ024[0]));
                    _CalcJ024[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J024, _CalcJ024[1]));
                    return _CalcJ024;
                }
                set
                {
                    _CalcJ024 = value;
                }
            }
            /// <summary>
            /// Per-division list for J024, again clamped through CompListInt with the generic J
            /// range, not J024's own.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ024Unit {
                get {
                    _CalcJ024Unit = DataSetDef.SetList<int>(_CalcJ024Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
                    // [JDT-030] 必要データ量＆補正クランプを足し算
                    DataSetDef.CompListInt(this._CalcJ024Unit, 2,
                        new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J,
                                    DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, });
                    return _CalcJ024Unit;
                }
                set
                {
                    _CalcJ024Unit = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J025 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ025 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J025~MAX_BATTLESKILLWORK_J025
                    _CalcJ025 = DataSetDef.SetList<int>(_CalcJ025, 2);
                    _CalcJ025[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J025, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J025, _CalcJ025[0]));
                    _CalcJ025[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J025, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J025, _CalcJ025[1]));
                    return _CalcJ025;
                }
                set
                {
                    _CalcJ025 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J026 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ026 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J026~MAX_BATTLESKILLWORK_J026
                    _CalcJ026 = DataSetDef.SetList<int>(_CalcJ026, 2);
                    _CalcJ026[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J026, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J026, _CalcJ026[0]));
                    _CalcJ026[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J026, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J026, _CalcJ026[1]));
                    return _CalcJ026;
                }
                set
                {
                    _CalcJ026 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J027 constants, which CalcJ027_2 also uses.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ027 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J027~MAX_BATTLESKILLWORK_J027
                    _CalcJ027 = DataSetDef.SetList<int>(_CalcJ027, 2);
                    _CalcJ027[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027[0]));
                    _CalcJ027[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027[1]));
                    return _CalcJ027;
                }
                set
                {
                    _CalcJ027 = value;
                }
            }
            /// <summary>
            /// A second pair that reuses the J027 bounds. Raising or lowering
            /// MIN/MAX_BATTLESKILLWORK_J027 changes the range of both CalcJ027 and this list.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ027_2 {
                get {
                    // [JDT-300] 補正クランプ:MIN_BATTLESKILLWORK_J027~MAX_BATTLESKILLWORK_J027
                    _CalcJ027_2 = DataSetDef.SetList<int>(_CalcJ027_2, 2);
                    // Same inline clamp. A stored value above MAX_BATTLESKILLWORK_J027 is replaced
                    // by that maximum in the backing list.
                    _CalcJ027_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027_2[0]));
                    _CalcJ027_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J027, _CalcJ027_2[1]));
                    return _CalcJ027_2;
                }
                set
                {
                    _CalcJ027_2 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J028 constants. CalcJ028_2 and CalcJ027028 share those
            /// constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ028 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J028~MAX_BATTLESKILLWORK_J028
                    _CalcJ028 = DataSetDef.SetList<int>(_CalcJ028, 2);
                    _CalcJ028[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028[0]));
                    _CalcJ028[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028[1]));
                    return _CalcJ028;
                }
                set
                {
                    _CalcJ028 = value;
                }
            }
            /// <summary>
            /// Second J028 pair with the same bounds as CalcJ028, kept as a separate list so the
            /// two hold different values.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ028_2 {
                get {
                    // [JDT-300] 補正クランプ:MIN_BATTLESKILLWORK_J028~MAX_BATTLESKILLWORK_J028
                    _CalcJ028_2 = DataSetDef.SetList<int>(_CalcJ028_2, 2);
                    _CalcJ028_2[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028_2[0]));
                    _CalcJ028_2[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ028_2[1]));
                    return _CalcJ028_2;
                }
                set
                {
                    _CalcJ028_2 = value;
                }
            }
            /// <summary>
            /// Despite the J027 in its name, this list clamps only against the J028 constants. Its
            /// range follows CalcJ028 and CalcJ028_2, not CalcJ027.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ027028 {
                get {
                    // [JDT-300] 補正クランプ:MIN_BATTLESKILLWORK_J028~MAX_BATTLESKILLWORK_J028
                    _CalcJ027028 = DataSetDef.SetList<int>(_CalcJ027028, 2);
                    // Both slots use MIN/MAX_BATTLESKILLWORK_J028, matching the comment above.
                    _CalcJ027028[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ027028[0]));
                    _CalcJ027028[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J028, _CalcJ027028[1]));
                    return _CalcJ027028;
                }
                set
                {
                    _CalcJ027028 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J029 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ029 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J029~MAX_BATTLESKILLWORK_J029
                    _CalcJ029 = DataSetDef.SetList<int>(_CalcJ029, 2);
                    _CalcJ029[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J029, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J029, _CalcJ029[0]));
                    _CalcJ029[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J029, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J029, _CalcJ029[1]));
                    return _CalcJ029;
                }
                set
                {
                    _CalcJ029 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J030 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ030 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J030~MAX_BATTLESKILLWORK_J030
                    _CalcJ030 = DataSetDef.SetList<int>(_CalcJ030, 2);
                    _CalcJ030[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J030, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J030, _CalcJ030[0]));
                    _CalcJ030[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J030, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J030, _CalcJ030[1]));
                    return _CalcJ030;
                }
                set
                {
                    _CalcJ030 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J031 constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ031 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J031~MAX_BATTLESKILLWORK_J031
                    _CalcJ031 = DataSetDef.SetList<int>(_CalcJ031, 2);
                    _CalcJ031[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J031, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J031, _CalcJ031[0]));
                    _CalcJ031[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J031, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J031, _CalcJ031[1]));
                    return _CalcJ031;
                }
                set
                {
                    _CalcJ031 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J032 constants. CalcJ033 also clamps against these.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ032 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J032~MAX_BATTLESKILLWORK_J032
                    _CalcJ032 = DataSetDef.SetList<int>(_CalcJ032, 2);
                    _CalcJ032[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, _CalcJ032[0]));
                    _CalcJ032[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, _CalcJ032[1]));
                    return _CalcJ032;
                }
                set
                {
                    _CalcJ032 = value;
                }
            }
            /// <summary>
            /// Clamps against the J032 constants, the same range as CalcJ032. Any change to
            /// MIN/MAX_BATTLESKILLWORK_J032 moves both properties.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ033 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J032~MAX_BATTLESKILLWORK_J032
                    _CalcJ033 = DataSetDef.SetList<int>(_CalcJ033, 2);
                    // Written back in place like the others, so after one read both elements lie
                    // inside the J032 range.
                    _CalcJ033[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, _CalcJ033[0]));
                    _CalcJ033[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J032, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J032, _CalcJ033[1]));
                    return _CalcJ033;
                }
                set
                {
                    _CalcJ033 = value;
                }
            }
            /// <summary>
            /// Two-value list bounded by the J034 constants, the last of the numbered J lists.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcJ034 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_J034~MAX_BATTLESKILLWORK_J034
                    _CalcJ034 = DataSetDef.SetList<int>(_CalcJ034, 2);
                    _CalcJ034[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J034, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J034, _CalcJ034[0]));
                    _CalcJ034[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J034, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J034, _CalcJ034[1]));
                    return _CalcJ034;
                }
                set
                {
                    _CalcJ034 = value;
                }
            }
            /// <summary>
            /// K-bounded list with two values for each STR_SPECIAL entry; it is the only list here
            /// that uses the K constants.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcKSpecial {
                get {
                    // The length follows STR_SPECIAL.Count * 2: with 4 entries the request is 8.
                    // Adding an entry to STR_SPECIAL lengthens this list on the next read. A third
                    // argument, 0, is passed here, which the Unit lists do not pass.
                    _CalcKSpecial = DataSetDef.SetList<int>(_CalcKSpecial, DataSetDef.STR_SPECIAL.Count * 2, 0);
                    // [JDT-030] 必要データ量＆補正クランプを足し算
                    DataSetDef.CompListInt(this._CalcKSpecial, 2,
                        new int[] { DataSetDef.MIN_BATTLESKILLWORK_K, DataSetDef.MAX_BATTLESKILLWORK_K,
                                    DataSetDef.MIN_BATTLESKILLWORK_K, DataSetDef.MAX_BATTLESKILLWORK_K, });
                    // Returned after CompListInt has been given the K MIN/MAX for both slots of
                    // each pair.
                    return _CalcKSpecial;
                }
                set
                {
                    _CalcKSpecial = value;
                }
            }
            /// <summary>
            /// L-bounded list with two values for each STR_TRIBE entry.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcLTribe {
                get {
                    // The requested length is STR_TRIBE.Count * 2, so with 5 entries the request
                    // is 10, and it changes whenever that collection's count does.
                    _CalcLTribe = DataSetDef.SetList<int>(_CalcLTribe, DataSetDef.STR_TRIBE.Count * 2, 0);
                    // [JDT-030] 必要データ量＆補正クランプを足し算
                    DataSetDef.CompListInt(this._CalcLTribe, 2,
                        new int[] { DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L,
                                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, });
                    return _CalcLTribe;
                }
                set
                {
                    _CalcLTribe = value;
                }
            }
            /// <summary>
            /// Fixed two-value list clamped inline to the L bounds, the same range that CompListInt
            /// receives for the collection-sized L lists.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcL1 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_L~MAX_BATTLESKILLWORK_L
                    _CalcL1 = DataSetDef.SetList<int>(_CalcL1, 2);
                    // With L bounds of 0 and 50, a stored 60 becomes 50 and is stored back, so
                    // later reads see 50.
                    _CalcL1[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL1[0]));
                    _CalcL1[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL1[1]));
                    return _CalcL1;
                }
                set
                {
                    _CalcL1 = value;
                }
            }
            /// <summary>
            /// Second fixed two-value list on the L range; it shares those constants with CalcL1
            /// and every L list below.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcL030 {
                get {
                    // [JDT-3100] 必要データ量:2,補正クランプ:MIN_BATTLESKILLWORK_L~MAX_BATTLESKILLWORK_L
                    _CalcL030 = DataSetDef.SetList<int>(_CalcL030, 2);
                    _CalcL030[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL030[0]));
                    _CalcL030[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_L, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_L, _CalcL030[1]));
                    return _CalcL030;
                }
                set
                {
                    _CalcL030 = value;
                }
            }
            /// <summary>
            /// L-bounded list with two values for each STR_STATUS entry. CalcL04Status uses the
            /// same length and bounds but is a separate backing list.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcL03Status {
                get {
                    // Because the length comes from STR_STATUS.Count, CalcL03Status and
                    // CalcL04Status always request the same size on the same read state.
                    _CalcL03Status = DataSetDef.SetList<int>(_CalcL03Status, DataSetDef.STR_STATUS.Count * 2, 0);
                    // [JDT-030] 必要データ量＆補正クランプを足し算
                    DataSetDef.CompListInt(this._CalcL03Status, 2,
                        new int[] { DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L,
                                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, });
                    return _CalcL03Status;
                }
                set
                {
                    _CalcL03Status = value;
                }
            }
            /// <summary>
            /// L-bounded list with two values for each STR_DIVINE entry.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcLDivine {
                get {
                    // The length is STR_DIVINE.Count * 2, with the same third argument 0 to
                    // SetList as the other collection-sized lists.
                    _CalcLDivine = DataSetDef.SetList<int>(_CalcLDivine, DataSetDef.STR_DIVINE.Count * 2, 0);
                    // [JDT-030] 必要データ量＆補正クランプを足し算
                    DataSetDef.CompListInt(this._CalcLDivine, 2,
                        new int[] { DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L,
                                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, });
                    return _CalcLDivine;
                }
                set
                {
                    _CalcLDivine = value;
                }
            }
            /// <summary>
            /// Second per-STATUS L list, parallel to CalcL03Status, with the same length and bounds
            /// but independent values.
            /// </summary>
            [IgnoreDataMemberAttribute]
            public List<int> CalcL04Status {
                get {
                    _CalcL04Status = DataSetDef.SetList<int>(_CalcL04Status, DataSetDef.STR_STATUS.Count * 2, 0);
                    // [JDT-030] 必要データ量＆補正クランプを足し算
                    DataSetDef.CompListInt(this._CalcL04Status, 2,
                        new int[] { DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L,
                                    DataSetDef.MIN_BATTLESKILLWORK_L, DataSetDef.MAX_BATTLESKILLWORK_L, });
                    // The caller gets this object's stored list, so changes to it persist and are
                    // checked against the L bounds on the next read.
                    return _CalcL04Status;
                }
                set
                {
                    _CalcL04Status = value;
                }
            }
    }
}
