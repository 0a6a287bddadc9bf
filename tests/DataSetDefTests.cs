using System.Collections.Generic;
using Xunit;

/// <summary>The list rules of DataSetDef that unit, division and battle data rest on.</summary>
public class DataSetDefTests
{
    [Fact]
    public void CompListInt_clamps_each_value_of_a_pack_into_its_own_range()
    {
        // packs of two values: the first kept in 0..10, the second in 5..6
        var list = new List<int> { -3, 9, 20, 1, 4 };
        // Even indexes clamp into 0..10 (-3→0, 20→10, 4→4), and odd ones into 5..6 (9→6, 1→5).
        DataSetDef.CompListInt(list, 2, 0, 10, 5, 6);
        Assert.Equal(new List<int> { 0, 6, 10, 5, 4 }, list);
    }

    [Fact]
    public void SetList2Val_works_on_the_slots_after_the_offset_only()
    {
        var list = new List<int> { 1, 2, 3, 4 };
        // Slots 1 and 2 gain 10 and 20 (2→12, 3→23), while slots 0 and 3 are untouched.
        DataSetDef.SetList2Val(list, 2, 1, DataSetDef.ENUM_SETPOWVAL.加算, 10, 20);
        Assert.Equal(new List<int> { 1, 12, 23, 4 }, list);
    }

    [Fact]
    public void SetList_keeps_what_it_has_and_fills_the_rest()
    {
        // The one value is kept, then -1 fills up to a length of 3.
        var list = DataSetDef.SetList(new List<int> { 7 }, 3, -1);
        Assert.Equal(new List<int> { 7, -1, -1 }, list);
    }
}
