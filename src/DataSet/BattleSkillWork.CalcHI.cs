/*
 * Provides range-checked integer lists for battle skill work values, each held in its own backing
 * field and excluded from data-contract serialization by IgnoreDataMember. Each getter first
 * passes its field through DataSetDef.SetList so the expected indexes can be read, then bounds the
 * entries with DataSetDef MIN and MAX constants, writes the results into the same list, and
 * returns that list, so a read also corrects the stored data. Setters store the given list as is,
 * and out-of-range values stay until the next read. The status list and the Unit lists are longer
 * and are bounded through DataSetDef.CompListInt, while CalcI029_2 is only sized. No getter reads
 * another property, so they can be used in any order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
  public partial class BattleSkillWork : DataSetBase
  {

    // ダメージ上下限
    [IgnoreDataMember]
    public List<int> CalcH008
    {
      // Sizes the list, then clamps both entries into the H008 range; callers get the stored list
      // itself, so changes made through it change this object.
      get
      {
        // The result is stored back into the field, so the clamping below and later reads act on
        // the same instance; indexes 0 and 1 are read right after, so this call must leave at
        // least two entries.
        _CalcH008 = DataSetDef.SetList(_CalcH008, 2);
        // Math.Max raises the value to the minimum, then Math.Min lowers it to the maximum; with a
        // minimum of 0 and a maximum of 100, a stored 150 reads back as 100 and -5 as 0. If the
        // minimum were above the maximum, every value would come out as the maximum.
        _CalcH008[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008, _CalcH008[0]));
        // The second entry is clamped on its own with the same bounds, so nothing here keeps the
        // first entry at or below the second.
        _CalcH008[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H008, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H008, _CalcH008[1]));
        return _CalcH008;
      }
      // The setter neither sizes nor clamps; the list assigned here is kept by reference, and its
      // values are only brought into range on the next read.
      set
      {
        _CalcH008 = value;
      }
    }

    // ステータス吸収
    [IgnoreDataMemberAttribute]
    public List<int> CalcHStatus
    {
      // Unlike the two-element properties, this getter does not clamp by index itself; bounding is
      // left to CompListInt with a stride of 2 and a four-value array that repeats the shared H
      // minimum and maximum pair.
      get
      {
        // The length is twice the number of entries in DataSetDef.STR_STATUS, which fits the lower
        // and upper pairs noted below; if STR_STATUS had 5 entries, the list would hold 10 values
        // in pairs at 0-1, 2-3 and so on.
        _CalcHStatus = DataSetDef.SetList(_CalcHStatus, DataSetDef.STR_STATUS.Count * 2, 0);
        // [0]下限 [1]上限
        DataSetDef.CompListInt(_CalcHStatus, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_H, DataSetDef.MAX_BATTLESKILLWORK_H, DataSetDef.MIN_BATTLESKILLWORK_H, DataSetDef.MAX_BATTLESKILLWORK_H });
        return _CalcHStatus;
      }
      // Stores the list without checking its length against STR_STATUS; the getter's SetList call
      // runs before any bounding on the next read.
      set
      {
        _CalcHStatus = value;
      }
    }

    // 一定小数値増やす（周回数判定）
    [IgnoreDataMemberAttribute]
    public List<int> CalcH013
    {
      // Same pattern as CalcH008, but bounded by the H013 constants; both entries share one range.
      get
      {
        _CalcH013 = DataSetDef.SetList(_CalcH013, 2);
        _CalcH013[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H013, _CalcH013[0]));
        _CalcH013[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H013, _CalcH013[1]));
        return _CalcH013;
      }
      // No clamping on assignment; values outside the H013 range are only corrected when the
      // getter runs.
      set
      {
        _CalcH013 = value;
      }
    }

    // 一定小数値増やす（コスト調整用）
    [IgnoreDataMemberAttribute]
    public List<int> CalcH014
    {
      // Uses the general H bounds, the same ones passed to CompListInt for CalcHStatus, so
      // changing MIN_BATTLESKILLWORK_H or MAX_BATTLESKILLWORK_H moves the range of both
      // properties.
      get
      {
        _CalcH014 = DataSetDef.SetList(_CalcH014, 2);
        _CalcH014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH014[0]));
        _CalcH014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H, _CalcH014[1]));
        return _CalcH014;
      }
      set
      {
        _CalcH014 = value;
      }
    }

    // 一定小数値増やす（隔周）
    [IgnoreDataMemberAttribute]
    public List<int> CalcH015
    {
      // Clamps both entries into the H015 range, independent of the H013 and H014 ranges.
      get
      {
        _CalcH015 = DataSetDef.SetList(_CalcH015, 2);
        _CalcH015[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H015, _CalcH015[0]));
        _CalcH015[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H015, _CalcH015[1]));
        return _CalcH015;
      }
      set
      {
        _CalcH015 = value;
      }
    }

    // バイナリシーケンス呼出（パーセント）
    [IgnoreDataMemberAttribute]
    public List<int> CalcH050
    {
      // Bounded by the H050 constants; each of the three properties that follow has its own pair,
      // so their ranges can differ.
      get
      {
        _CalcH050 = DataSetDef.SetList(_CalcH050, 2);
        _CalcH050[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H050, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H050, _CalcH050[0]));
        _CalcH050[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H050, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H050, _CalcH050[1]));
        return _CalcH050;
      }
      set
      {
        _CalcH050 = value;
      }
    }

    // バイナリシーケンス呼出（パーセント、上書き）
    [IgnoreDataMemberAttribute]
    public List<int> CalcH051
    {
      // Clamps both entries with the H051 constants after sizing the list.
      get
      {
        _CalcH051 = DataSetDef.SetList(_CalcH051, 2);
        _CalcH051[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H051, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H051, _CalcH051[0]));
        _CalcH051[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H051, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H051, _CalcH051[1]));
        return _CalcH051;
      }
      set
      {
        _CalcH051 = value;
      }
    }

    // バイナリシーケンス呼出（要素、上書き）
    [IgnoreDataMemberAttribute]
    public List<int> CalcH052
    {
      // Clamps both entries with the H052 constants; as elsewhere, the getter writes the clamped
      // values back before returning.
      get
      {
        _CalcH052 = DataSetDef.SetList(_CalcH052, 2);
        _CalcH052[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H052, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H052, _CalcH052[0]));
        _CalcH052[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_H052, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_H052, _CalcH052[1]));
        return _CalcH052;
      }
      set
      {
        _CalcH052 = value;
      }
    }

    // 基本ステータス
    [IgnoreDataMemberAttribute]
    public List<int> CalcI001
    {
      get
      {
        _CalcI001 = DataSetDef.SetList(_CalcI001, 2);
        _CalcI001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI001[0]));
        _CalcI001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI001[1]));
        return _CalcI001;
      }
      set
      {
        _CalcI001 = value;
      }
    }
    /// <summary>
    /// Excluded from data-contract serialization, so a DataContractSerializer writes nothing for
    /// this member.
    /// </summary>
    [IgnoreDataMemberAttribute]
    public List<int> CalcI002
    {
      get
      {
        _CalcI002 = DataSetDef.SetList(_CalcI002, 2);
        _CalcI002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI002[0]));
        _CalcI002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI002[1]));
        return _CalcI002;
      }
      set
      {
        _CalcI002 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI003
    {
      get
      {
        _CalcI003 = DataSetDef.SetList(_CalcI003, 2);
        _CalcI003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI003[0]));
        _CalcI003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI003[1]));
        return _CalcI003;
      }
      set
      {
        _CalcI003 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI004
    {
      get
      {
        _CalcI004 = DataSetDef.SetList(_CalcI004, 2);
        _CalcI004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI004[0]));
        _CalcI004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I, _CalcI004[1]));
        return _CalcI004;
      }
      set
      {
        _CalcI004 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI005
    {
      // Switches to its own I005 constants, unlike the four properties before it.
      get
      {
        _CalcI005 = DataSetDef.SetList(_CalcI005, 2);
        _CalcI005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I005, _CalcI005[0]));
        _CalcI005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I005, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I005, _CalcI005[1]));
        return _CalcI005;
      }
      set
      {
        _CalcI005 = value;
      }
    }

    // 継続時間
    [IgnoreDataMemberAttribute]
    public List<int> CalcI010
    {
      // Clamps both entries into the I010 range; a list set with larger values keeps them until
      // this getter is read.
      get
      {
        _CalcI010 = DataSetDef.SetList(_CalcI010, 2);
        _CalcI010[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I010, _CalcI010[0]));
        _CalcI010[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I010, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I010, _CalcI010[1]));
        return _CalcI010;
      }
      set
      {
        _CalcI010 = value;
      }
    }

    // 重ねがけ範囲・上限
    [IgnoreDataMemberAttribute]
    public List<int> CalcI011
    {
      // Both entries share the I011 range, so the getter cannot by itself keep the first entry
      // within the second.
      get
      {
        _CalcI011 = DataSetDef.SetList(_CalcI011, 2);
        _CalcI011[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I011, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I011, _CalcI011[0]));
        _CalcI011[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I011, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I011, _CalcI011[1]));
        return _CalcI011;
      }
      set
      {
        _CalcI011 = value;
      }
    }

    // 特効
    [IgnoreDataMemberAttribute]
    public List<int> CalcI012
    {
      // Clamps with the I012 constants; the next properties up to CalcI018 each use their own
      // numbered pair.
      get
      {
        _CalcI012 = DataSetDef.SetList(_CalcI012, 2);
        _CalcI012[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I012, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I012, _CalcI012[0]));
        _CalcI012[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I012, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I012, _CalcI012[1]));
        return _CalcI012;
      }
      set
      {
        _CalcI012 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI013
    {
      // Bounded by the I013 constants.
      get
      {
        _CalcI013 = DataSetDef.SetList(_CalcI013, 2);
        _CalcI013[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I013, _CalcI013[0]));
        _CalcI013[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I013, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I013, _CalcI013[1]));
        return _CalcI013;
      }
      set
      {
        _CalcI013 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI014
    {
      // Bounded by the I014 constants.
      get
      {
        _CalcI014 = DataSetDef.SetList(_CalcI014, 2);
        _CalcI014[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I014, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I014, _CalcI014[0]));
        _CalcI014[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I014, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I014, _CalcI014[1]));
        return _CalcI014;
      }
      set
      {
        _CalcI014 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI015
    {
      // Bounded by the I015 constants.
      get
      {
        _CalcI015 = DataSetDef.SetList(_CalcI015, 2);
        _CalcI015[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I015, _CalcI015[0]));
        _CalcI015[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I015, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I015, _CalcI015[1]));
        return _CalcI015;
      }
      set
      {
        _CalcI015 = value;
      }
    }

    // ダメージカット
    [IgnoreDataMemberAttribute]
    public List<int> CalcI016
    {
      // Clamps both entries into the I016 range after sizing.
      get
      {
        _CalcI016 = DataSetDef.SetList(_CalcI016, 2);
        _CalcI016[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I016, _CalcI016[0]));
        _CalcI016[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I016, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I016, _CalcI016[1]));
        return _CalcI016;
      }
      set
      {
        _CalcI016 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI017
    {
      // Bounded by the I017 constants.
      get
      {
        _CalcI017 = DataSetDef.SetList(_CalcI017, 2);
        _CalcI017[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I017, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I017, _CalcI017[0]));
        _CalcI017[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I017, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I017, _CalcI017[1]));
        return _CalcI017;
      }
      set
      {
        _CalcI017 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI018
    {
      // Bounded by the I018 constants.
      get
      {
        _CalcI018 = DataSetDef.SetList(_CalcI018, 2);
        _CalcI018[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I018, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I018, _CalcI018[0]));
        _CalcI018[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I018, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I018, _CalcI018[1]));
        return _CalcI018;
      }
      set
      {
        _CalcI018 = value;
      }
    }

    // ダメージ上下限
    [IgnoreDataMemberAttribute]
    public List<int> CalcI019
    {
      // Uses the I019 constants, separate from the H008 constants used by CalcH008 even though
      // both carry the same label.
      get
      {
        _CalcI019 = DataSetDef.SetList(_CalcI019, 2);
        _CalcI019[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I019, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I019, _CalcI019[0]));
        _CalcI019[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I019, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I019, _CalcI019[1]));
        return _CalcI019;
      }
      set
      {
        _CalcI019 = value;
      }
    }

    // ふっとび
    [IgnoreDataMemberAttribute]
    public List<int> CalcI020
    {
      // Clamps both entries into the I020 range.
      get
      {
        _CalcI020 = DataSetDef.SetList(_CalcI020, 2);
        _CalcI020[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I020, _CalcI020[0]));
        _CalcI020[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I020, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I020, _CalcI020[1]));
        return _CalcI020;
      }
      set
      {
        _CalcI020 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI021
    {
      // Bounded by the I021 constants.
      get
      {
        _CalcI021 = DataSetDef.SetList(_CalcI021, 2);
        _CalcI021[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I021, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I021, _CalcI021[0]));
        _CalcI021[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I021, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I021, _CalcI021[1]));
        return _CalcI021;
      }
      set
      {
        _CalcI021 = value;
      }
    }

    // バフデバフ
    [IgnoreDataMemberAttribute]
    public List<int> CalcI022
    {
      // Clamps both entries into the I022 range; CalcI023 through CalcI029 follow the same pattern
      // with their own numbered constants.
      get
      {
        _CalcI022 = DataSetDef.SetList(_CalcI022, 2);
        _CalcI022[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I022, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I022, _CalcI022[0]));
        _CalcI022[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I022, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I022, _CalcI022[1]));
        return _CalcI022;
      }
      set
      {
        _CalcI022 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI023
    {
      // Bounded by the I023 constants.
      get
      {
        _CalcI023 = DataSetDef.SetList(_CalcI023, 2);
        _CalcI023[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I023, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I023, _CalcI023[0]));
        _CalcI023[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I023, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I023, _CalcI023[1]));
        return _CalcI023;
      }
      set
      {
        _CalcI023 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI024
    {
      // Bounded by the I024 constants.
      get
      {
        _CalcI024 = DataSetDef.SetList(_CalcI024, 2);
        _CalcI024[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I024, _CalcI024[0]));
        _CalcI024[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I024, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I024, _CalcI024[1]));
        return _CalcI024;
      }
      set
      {
        _CalcI024 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI025
    {
      // Bounded by the I025 constants.
      get
      {
        _CalcI025 = DataSetDef.SetList(_CalcI025, 2);
        _CalcI025[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I025, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I025, _CalcI025[0]));
        _CalcI025[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I025, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I025, _CalcI025[1]));
        return _CalcI025;
      }
      set
      {
        _CalcI025 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI026
    {
      // Bounded by the I026 constants.
      get
      {
        _CalcI026 = DataSetDef.SetList(_CalcI026, 2);
        _CalcI026[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I026, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I026, _CalcI026[0]));
        _CalcI026[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I026, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I026, _CalcI026[1]));
        return _CalcI026;
      }
      set
      {
        _CalcI026 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI027
    {
      // Bounded by the I027 constants.
      get
      {
        _CalcI027 = DataSetDef.SetList(_CalcI027, 2);
        _CalcI027[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I027, _CalcI027[0]));
        _CalcI027[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I027, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I027, _CalcI027[1]));
        return _CalcI027;
      }
      set
      {
        _CalcI027 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI028
    {
      // Bounded by the I028 constants.
      get
      {
        _CalcI028 = DataSetDef.SetList(_CalcI028, 2);
        _CalcI028[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I028, _CalcI028[0]));
        _CalcI028[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I028, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I028, _CalcI028[1]));
        return _CalcI028;
      }
      set
      {
        _CalcI028 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcI029
    {
      // Clamps both entries into the I029 range; its companion CalcI029_2 below is not clamped.
      get
      {
        _CalcI029 = DataSetDef.SetList(_CalcI029, 2);
        _CalcI029[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I029, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I029, _CalcI029[0]));
        _CalcI029[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_I029, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_I029, _CalcI029[1]));
        return _CalcI029;
      }
      set
      {
        _CalcI029 = value;
      }
    }

    [IgnoreDataMemberAttribute]
    public List<int> CalcI029_2
    {
      // Only sizes the list; no MIN or MAX constant is applied, so any integer stored here is
      // returned unchanged.
      get
      {
        // The field is still replaced by the SetList result, so a later read returns that list
        // rather than one passed to the setter, if the two differ.
        _CalcI029_2 = DataSetDef.SetList(_CalcI029_2, 2);
        return _CalcI029_2;
      }
      set
      {
        _CalcI029_2 = value;
      }
    }

    // ＪＭ持ち
    // 基本ステータス
    [IgnoreDataMemberAttribute]
    public List<int> CalcJ001
    {
      // CalcJ001 through CalcJ005 all clamp to the shared J bounds, the same pair passed to
      // CompListInt for every Unit list.
      get
      {
        _CalcJ001 = DataSetDef.SetList(_CalcJ001, 2);
        _CalcJ001[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ001[0]));
        _CalcJ001[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ001[1]));
        return _CalcJ001;
      }
      set
      {
        _CalcJ001 = value;
      }
    }

    // 基本ステータス（起動継承値）
    [IgnoreDataMemberAttribute]
    public List<int> CalcJ001Unit
    {
      // Bounded by CompListInt with the repeated J pair instead of per-index clamping; the result
      // is the stored list itself.
      get
      {
        // Holds room for DataSetDef.DIVISIONDATASET_DIVS pairs; if that constant were 3, the list
        // would hold 6 values with pairs at 0-1, 2-3 and 4-5.
        _CalcJ001Unit = DataSetDef.SetList(_CalcJ001Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
        // [0]下限 [1]上限
        DataSetDef.CompListInt(_CalcJ001Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
        return _CalcJ001Unit;
      }
      set
      {
        _CalcJ001Unit = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcJ002
    {
      // Same shared J bounds as CalcJ001; both entries are clamped independently.
      get
      {
        _CalcJ002 = DataSetDef.SetList(_CalcJ002, 2);
        _CalcJ002[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ002[0]));
        _CalcJ002[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ002[1]));
        return _CalcJ002;
      }
      set
      {
        _CalcJ002 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcJ002Unit
    {
      // Sized to DIVISIONDATASET_DIVS times two and bounded through CompListInt with the J pair,
      // like CalcJ001Unit.
      get
      {
        _CalcJ002Unit = DataSetDef.SetList(_CalcJ002Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
        // [0]下限 [1]上限
        DataSetDef.CompListInt(_CalcJ002Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
        return _CalcJ002Unit;
      }
      set
      {
        _CalcJ002Unit = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcJ003
    {
      // Shared J bounds; the read writes clamped values back into the stored list.
      get
      {
        _CalcJ003 = DataSetDef.SetList(_CalcJ003, 2);
        _CalcJ003[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ003[0]));
        _CalcJ003[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ003[1]));
        return _CalcJ003;
      }
      set
      {
        _CalcJ003 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcJ003Unit
    {
      // Same layout and bounds as the other Unit lists, so a change to DIVISIONDATASET_DIVS
      // resizes all of them.
      get
      {
        _CalcJ003Unit = DataSetDef.SetList(_CalcJ003Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
        // [0]下限 [1]上限
        DataSetDef.CompListInt(_CalcJ003Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
        return _CalcJ003Unit;
      }
      set
      {
        _CalcJ003Unit = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcJ004
    {
      // Shared J bounds, clamped per entry.
      get
      {
        _CalcJ004 = DataSetDef.SetList(_CalcJ004, 2);
        _CalcJ004[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ004[0]));
        _CalcJ004[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ004[1]));
        return _CalcJ004;
      }
      set
      {
        _CalcJ004 = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcJ004Unit
    {
      // Sized and bounded like the other Unit lists, with no per-index clamping here.
      get
      {
        _CalcJ004Unit = DataSetDef.SetList(_CalcJ004Unit, DataSetDef.DIVISIONDATASET_DIVS * 2);
        // [0]下限 [1]上限
        DataSetDef.CompListInt(_CalcJ004Unit, 2, new int[] { DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J, DataSetDef.MIN_BATTLESKILLWORK_J, DataSetDef.MAX_BATTLESKILLWORK_J });
        return _CalcJ004Unit;
      }
      set
      {
        _CalcJ004Unit = value;
      }
    }
    [IgnoreDataMemberAttribute]
    public List<int> CalcJ005
    {
      // Last of the J lists; clamps both entries to the shared J bounds.
      get
      {
        _CalcJ005 = DataSetDef.SetList(_CalcJ005, 2);
        _CalcJ005[0] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ005[0]));
        _CalcJ005[1] = Math.Min(DataSetDef.MAX_BATTLESKILLWORK_J, Math.Max(DataSetDef.MIN_BATTLESKILLWORK_J, _CalcJ005[1]));
        return _CalcJ005;
      }
      // Like every setter here, stores the list without sizing or clamping; the getter brings it
      // into range on the next read.
      set
      {
        _CalcJ005 = value;
      }
    }
  }
}
