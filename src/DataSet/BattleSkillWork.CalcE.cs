/*
 * Exposes fixed sets of two-integer lists on BattleSkillWork whose getters enforce ranges when the
 * value is read, not when it is written. Each plain getter passes its backing field through
 * DataSetDef.SetList and stores the result back in the field. It then forces elements 0 and 1 into
 * a MIN/MAX range taken from DataSetDef, writing the clamped values into that same list. Setters
 * keep the caller's list reference unchanged, so out-of-range values stay stored until the next
 * read. The Unit variants size their list by DataSetDef.DIVISIONDATASET_DIVS and leave range
 * handling to DataSetDef.CompListInt.
 */
#pragma warning disable 0219
#pragma warning disable 0618
using System;
using System.Collections.Generic;

namespace DataSet
{
    public partial class BattleSkillWork : DataSetBase
    {
        /// <summary>
        /// Math.Min(MAX, Math.Max(MIN, x)) raises a value below MIN_BATTLESKILLWORK_E to that bound
        /// and lowers one above MAX_BATTLESKILLWORK_E to that bound. With bounds 0 and 100, a
        /// stored -5 reads back as 0, 150 as 100, and 40 as 40. Indexing [0] and [1] requires
        /// SetList to return at least two elements, otherwise the read throws
        /// ArgumentOutOfRangeException. If MIN exceeded MAX, every element would read as MAX,
        /// because Math.Min is applied last.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE001 {get{_CalcE001 = DataSetDef.SetList<int>(_CalcE001,2);_CalcE001[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001[0]));_CalcE001[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001[1]));return _CalcE001;}set {_CalcE001 = value;}}
        /// <summary>
        /// Companion of CalcE001 with its own field, _CalcE001_2, but the same E bounds. Clamping
        /// one list leaves the other untouched unless a caller assigned the same list object to
        /// both.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE001_2 {get{_CalcE001_2 = DataSetDef.SetList<int>(_CalcE001_2,2);_CalcE001_2[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001_2[0]));_CalcE001_2[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE001_2[1]));return _CalcE001_2;}set {_CalcE001_2 = value;}}
        /// <summary>
        /// Same shape as CalcE001. The setter does no checking, so a short list or a null is
        /// accepted silently and only matters when this getter next runs SetList and the two
        /// indexers on it.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE002 {get{_CalcE002 = DataSetDef.SetList<int>(_CalcE002,2);_CalcE002[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002[0]));_CalcE002[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002[1]));return _CalcE002;}set {_CalcE002 = value;}}
        /// <summary>
        /// Second E-bounded list beside CalcE002. Every read calls SetList once and writes both
        /// slots, even when the values were already in range.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE002_2 {get{_CalcE002_2 = DataSetDef.SetList<int>(_CalcE002_2,2);_CalcE002_2[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002_2[0]));_CalcE002_2[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE002_2[1]));return _CalcE002_2;}set {_CalcE002_2 = value;}}
        /// <summary>
        /// Each slot is clamped on its own and the pair is never reordered. Under bounds 0 to 100,
        /// a stored {120, -3} reads back as {100, 0}, so element 0 can still end up above element
        /// 1.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE003 {get{_CalcE003 = DataSetDef.SetList<int>(_CalcE003,2);_CalcE003[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003[0]));_CalcE003[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003[1]));return _CalcE003;}set {_CalcE003 = value;}}
        /// <summary>
        /// Companion of CalcE003. Because _CalcE003_2 is reassigned from SetList before clamping,
        /// later direct reads of the field see the list that SetList produced.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE003_2 {get{_CalcE003_2 = DataSetDef.SetList<int>(_CalcE003_2,2);_CalcE003_2[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003_2[0]));_CalcE003_2[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE003_2[1]));return _CalcE003_2;}set {_CalcE003_2 = value;}}
        /// <summary>
        /// Only indices 0 and 1 are clamped. Any further elements that SetList leaves in the list
        /// are returned as stored, without a range check.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE004 {get{_CalcE004 = DataSetDef.SetList<int>(_CalcE004,2);_CalcE004[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004[0]));_CalcE004[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004[1]));return _CalcE004;}set {_CalcE004 = value;}}
        /// <summary>
        /// Paired with CalcE004 under MIN/MAX_BATTLESKILLWORK_E. IgnoreDataMember keeps this
        /// property out of data-contract serialization, so serialized output does not pass through
        /// this clamping getter.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE004_2 {get{_CalcE004_2 = DataSetDef.SetList<int>(_CalcE004_2,2);_CalcE004_2[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004_2[0]));_CalcE004_2[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE004_2[1]));return _CalcE004_2;}set {_CalcE004_2 = value;}}
        /// <summary>
        /// Even a read modifies the list, because the indexer sets bump List&lt;T&gt;'s version.
        /// Reading this property while another loop is enumerating the same list with foreach makes
        /// that loop's next MoveNext throw InvalidOperationException.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE005 {get{_CalcE005 = DataSetDef.SetList<int>(_CalcE005,2);_CalcE005[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005[0]));_CalcE005[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005[1]));return _CalcE005;}set {_CalcE005 = value;}}
        /// <summary>
        /// Companion of CalcE005. It has the same E bounds and the same clamping on read, but keeps
        /// its values in its own backing field.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE005_2 {get{_CalcE005_2 = DataSetDef.SetList<int>(_CalcE005_2,2);_CalcE005_2[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005_2[0]));_CalcE005_2[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE005_2[1]));return _CalcE005_2;}set {_CalcE005_2 = value;}}
        /// <summary>
        /// Values already inside the E range pass through unchanged, because Math.Max and Math.Min
        /// return the argument itself when it meets the bound.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE006 {get{_CalcE006 = DataSetDef.SetList<int>(_CalcE006,2);_CalcE006[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006[0]));_CalcE006[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006[1]));return _CalcE006;}set {_CalcE006 = value;}}
        /// <summary>
        /// Companion of CalcE006 under the E bounds, clamped independently of it.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE006_2 {get{_CalcE006_2 = DataSetDef.SetList<int>(_CalcE006_2,2);_CalcE006_2[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006_2[0]));_CalcE006_2[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE006_2[1]));return _CalcE006_2;}set {_CalcE006_2 = value;}}
        /// <summary>
        /// The range is inclusive at both ends. A value exactly equal to MIN_BATTLESKILLWORK_E or
        /// MAX_BATTLESKILLWORK_E is kept as it is.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE007 {get{_CalcE007 = DataSetDef.SetList<int>(_CalcE007,2);_CalcE007[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007[0]));_CalcE007[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007[1]));return _CalcE007;}set {_CalcE007 = value;}}
        /// <summary>
        /// Companion of CalcE007, with identical E clamping on read.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE007_2 {get{_CalcE007_2 = DataSetDef.SetList<int>(_CalcE007_2,2);_CalcE007_2[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007_2[0]));_CalcE007_2[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE007_2[1]));return _CalcE007_2;}set {_CalcE007_2 = value;}}
        /// <summary>
        /// Last of the E-bounded lists. It follows the same SetList-then-clamp order as CalcE001,
        /// and that order matters: clamping before SetList would index the field before it has been
        /// prepared.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE008 {get{_CalcE008 = DataSetDef.SetList<int>(_CalcE008,2);_CalcE008[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008[0]));_CalcE008[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008[1]));return _CalcE008;}set {_CalcE008 = value;}}
        /// <summary>
        /// Companion of CalcE008 and the final E-bounded member. Changing MIN or
        /// MAX_BATTLESKILLWORK_E shifts all sixteen E properties at once.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcE008_2 {get{_CalcE008_2 = DataSetDef.SetList<int>(_CalcE008_2,2);_CalcE008_2[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008_2[0]));_CalcE008_2[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_E, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_E, _CalcE008_2[1]));return _CalcE008_2;}set {_CalcE008_2 = value;}}
        /// <summary>
        /// Switches to MIN/MAX_BATTLESKILLWORK_F. The F lists have no _2 companions, and CalcF001
        /// through CalcF009 all share these two bounds, so moving either constant changes the range
        /// of all nine.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF001 {get{_CalcF001 = DataSetDef.SetList<int>(_CalcF001,2);_CalcF001[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF001[0]));_CalcF001[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF001[1]));return _CalcF001;}set {_CalcF001 = value;}}
        /// <summary>
        /// F-bounded list. A stored value below MIN_BATTLESKILLWORK_F comes back equal to it on the
        /// next read.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF002 {get{_CalcF002 = DataSetDef.SetList<int>(_CalcF002,2);_CalcF002[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF002[0]));_CalcF002[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF002[1]));return _CalcF002;}set {_CalcF002 = value;}}
        /// <summary>
        /// F-bounded list. A stored value above MAX_BATTLESKILLWORK_F comes back equal to it on the
        /// next read.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF003 {get{_CalcF003 = DataSetDef.SetList<int>(_CalcF003,2);_CalcF003[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF003[0]));_CalcF003[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF003[1]));return _CalcF003;}set {_CalcF003 = value;}}
        /// <summary>
        /// F-bounded list. It is clamped only inside its getter, so code that reads _CalcF004
        /// directly can see unclamped values.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF004 {get{_CalcF004 = DataSetDef.SetList<int>(_CalcF004,2);_CalcF004[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF004[0]));_CalcF004[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF004[1]));return _CalcF004;}set {_CalcF004 = value;}}
        /// <summary>
        /// F-bounded list. Assigning a new list replaces the reference, and the new contents are
        /// clamped on the next read, not at assignment.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF005 {get{_CalcF005 = DataSetDef.SetList<int>(_CalcF005,2);_CalcF005[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF005[0]));_CalcF005[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF005[1]));return _CalcF005;}set {_CalcF005 = value;}}
        /// <summary>
        /// F-bounded list with the same two-slot clamp as CalcF001.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF006 {get{_CalcF006 = DataSetDef.SetList<int>(_CalcF006,2);_CalcF006[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF006[0]));_CalcF006[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF006[1]));return _CalcF006;}set {_CalcF006 = value;}}
        /// <summary>
        /// F-bounded list. Any element past index 1 is returned as stored.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF007 {get{_CalcF007 = DataSetDef.SetList<int>(_CalcF007,2);_CalcF007[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF007[0]));_CalcF007[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF007[1]));return _CalcF007;}set {_CalcF007 = value;}}
        /// <summary>
        /// F-bounded list, clamped independently of the other F members.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF008 {get{_CalcF008 = DataSetDef.SetList<int>(_CalcF008,2);_CalcF008[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF008[0]));_CalcF008[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF008[1]));return _CalcF008;}set {_CalcF008 = value;}}
        /// <summary>
        /// Last F-bounded list. Like the others, it writes clamped values back into its field's
        /// list on every read.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcF009 {get{_CalcF009 = DataSetDef.SetList<int>(_CalcF009,2);_CalcF009[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF009[0]));_CalcF009[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_F, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_F, _CalcF009[1]));return _CalcF009;}set {_CalcF009 = value;}}
        /// <summary>
        /// First of the G lists, clamped to MIN/MAX_BATTLESKILLWORK_G. The same two constants also
        /// fill the bounds array of the CalcG00nUnit properties, so changing them affects both
        /// shapes.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG001 {get{_CalcG001 = DataSetDef.SetList<int>(_CalcG001,2);_CalcG001[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG001[0]));_CalcG001[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG001[1]));return _CalcG001;}set {_CalcG001 = value;}}
        /// <summary>
        /// Requests DataSetDef.DIVISIONDATASET_DIVS * 2 elements from SetList, for example 6 when
        /// that constant is 3. Range handling is then passed to CompListInt with a width of 2 and a
        /// new four-entry array holding the G minimum and maximum twice. No element is indexed
        /// here, so this getter assumes no length itself. CompListInt's result is discarded, so the
        /// getter relies only on changes made to the list it is given.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG001Unit {get{_CalcG001Unit = DataSetDef.SetList<int>(_CalcG001Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);DataSetDef.CompListInt(_CalcG001Unit, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_G,DataSetDef.MAX_BATTLESKILLWORK_G,DataSetDef.MIN_BATTLESKILLWORK_G,DataSetDef.MAX_BATTLESKILLWORK_G});return _CalcG001Unit;} set {_CalcG001Unit = value;}}
        /// <summary>
        /// Plain G pair next to CalcG002Unit. It is clamped inline with Math.Min/Math.Max, not
        /// through CompListInt.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG002 {get{_CalcG002 = DataSetDef.SetList<int>(_CalcG002,2);_CalcG002[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG002[0]));_CalcG002[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG002[1]));return _CalcG002;}set {_CalcG002 = value;}}
        /// <summary>
        /// Allocates a new bounds array on every read. Its four entries repeat the G minimum and
        /// maximum, so the two pairs it holds are equal.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG002Unit {get{_CalcG002Unit = DataSetDef.SetList<int>(_CalcG002Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);DataSetDef.CompListInt(_CalcG002Unit, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_G,DataSetDef.MAX_BATTLESKILLWORK_G,DataSetDef.MIN_BATTLESKILLWORK_G,DataSetDef.MAX_BATTLESKILLWORK_G});return _CalcG002Unit;} set {_CalcG002Unit = value;}}
        /// <summary>
        /// Plain G pair with the same inline clamping as CalcG001.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG003 {get{_CalcG003 = DataSetDef.SetList<int>(_CalcG003,2);_CalcG003[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG003[0]));_CalcG003[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG003[1]));return _CalcG003;}set {_CalcG003 = value;}}
        /// <summary>
        /// Unit-sized G list. Its length request scales with DIVISIONDATASET_DIVS, and its range
        /// handling goes through CompListInt.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG003Unit {get{_CalcG003Unit = DataSetDef.SetList<int>(_CalcG003Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);DataSetDef.CompListInt(_CalcG003Unit, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_G,DataSetDef.MAX_BATTLESKILLWORK_G,DataSetDef.MIN_BATTLESKILLWORK_G,DataSetDef.MAX_BATTLESKILLWORK_G});return _CalcG003Unit;} set {_CalcG003Unit = value;}}
        /// <summary>
        /// Plain G pair. Slots 0 and 1 are clamped independently.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG004 {get{_CalcG004 = DataSetDef.SetList<int>(_CalcG004,2);_CalcG004[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG004[0]));_CalcG004[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG004[1]));return _CalcG004;}set {_CalcG004 = value;}}
        /// <summary>
        /// Unit-sized G list with the same SetList size and CompListInt arguments as CalcG001Unit.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG004Unit {get{_CalcG004Unit = DataSetDef.SetList<int>(_CalcG004Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);DataSetDef.CompListInt(_CalcG004Unit, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_G,DataSetDef.MAX_BATTLESKILLWORK_G,DataSetDef.MIN_BATTLESKILLWORK_G,DataSetDef.MAX_BATTLESKILLWORK_G});return _CalcG004Unit;} set {_CalcG004Unit = value;}}
        /// <summary>
        /// Plain G pair. It is clamped on read, not on assignment.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG005 {get{_CalcG005 = DataSetDef.SetList<int>(_CalcG005,2);_CalcG005[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG005[0]));_CalcG005[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG005[1]));return _CalcG005;}set {_CalcG005 = value;}}
        /// <summary>
        /// Last Unit-sized G list. It passes the same width 2 and repeated G bounds to CompListInt.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG005Unit {get{_CalcG005Unit = DataSetDef.SetList<int>(_CalcG005Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);DataSetDef.CompListInt(_CalcG005Unit, 2, new int[]{DataSetDef.MIN_BATTLESKILLWORK_G,DataSetDef.MAX_BATTLESKILLWORK_G,DataSetDef.MIN_BATTLESKILLWORK_G,DataSetDef.MAX_BATTLESKILLWORK_G});return _CalcG005Unit;} set {_CalcG005Unit = value;}}
        /// <summary>
        /// Plain G pair with no Unit counterpart. Only CalcG001 through CalcG005 have one.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcG006 {get{_CalcG006 = DataSetDef.SetList<int>(_CalcG006,2);_CalcG006[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG006[0]));_CalcG006[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_G, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_G, _CalcG006[1]));return _CalcG006;}set {_CalcG006 = value;}}
        /// <summary>
        /// Each H member has its own bounds. CalcH001 and CalcH003 through CalcH007 have dedicated
        /// MIN/MAX constants, while CalcH002 alone uses the unsuffixed MIN/MAX_BATTLESKILLWORK_H.
        /// Editing one H constant therefore affects only the property that uses it.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcH001 {get{_CalcH001 = DataSetDef.SetList<int>(_CalcH001,2);_CalcH001[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001, _CalcH001[0]));_CalcH001[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H001, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H001, _CalcH001[1]));return _CalcH001;}set {_CalcH001 = value;}}
        /// <summary>
        /// Uses the shared MIN/MAX_BATTLESKILLWORK_H, unlike every other H member.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcH002 {get{_CalcH002 = DataSetDef.SetList<int>(_CalcH002,2);_CalcH002[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH002[0]));_CalcH002[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH002[1]));return _CalcH002;}set {_CalcH002 = value;}}
        /// <summary>
        /// Clamped to MIN/MAX_BATTLESKILLWORK_H003, independent of the other H ranges.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcH003 {get{_CalcH003 = DataSetDef.SetList<int>(_CalcH003,2);_CalcH003[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003, _CalcH003[0]));_CalcH003[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H003, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H003, _CalcH003[1]));return _CalcH003;}set {_CalcH003 = value;}}
        /// <summary>
        /// Clamped to MIN/MAX_BATTLESKILLWORK_H004. An equal-to-bound value is kept as it is.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcH004 {get{_CalcH004 = DataSetDef.SetList<int>(_CalcH004,2);_CalcH004[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004, _CalcH004[0]));_CalcH004[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H004, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H004, _CalcH004[1]));return _CalcH004;}set {_CalcH004 = value;}}
        /// <summary>
        /// Clamped to MIN/MAX_BATTLESKILLWORK_H005 on each read, with the results written back into
        /// the list.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcH005 {get{_CalcH005 = DataSetDef.SetList<int>(_CalcH005,2);_CalcH005[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005, _CalcH005[0]));_CalcH005[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H005, _CalcH005[1]));return _CalcH005;}set {_CalcH005 = value;}}
        /// <summary>
        /// Clamped to MIN/MAX_BATTLESKILLWORK_H006. The setter stores any list unchanged until the
        /// next read.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcH006 {get{_CalcH006 = DataSetDef.SetList<int>(_CalcH006,2);_CalcH006[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006, _CalcH006[0]));_CalcH006[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H006, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H006, _CalcH006[1]));return _CalcH006;}set {_CalcH006 = value;}}
        /// <summary>
        /// Last H member, clamped to MIN/MAX_BATTLESKILLWORK_H007 through the same
        /// SetList-then-clamp order as the rest.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute]
		public List<int> CalcH007 {get{_CalcH007 = DataSetDef.SetList<int>(_CalcH007,2);_CalcH007[0] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007, _CalcH007[0]));_CalcH007[1] =  Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H007, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H007, _CalcH007[1]));return _CalcH007;}set {_CalcH007 = value;}}
	}
}
