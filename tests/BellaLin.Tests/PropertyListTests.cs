/*
 * Checks stepping through PropertyList<uint> over 10, 20, 30: a cyclic list wraps past both ends,
 * while a plain list stops at them.
 */
using System.Collections.Generic;
using BellaLin;
using Xunit;

public class PropertyListTests
{
    private static PropertyList<uint> List(uint current, bool cyclic)
    {
        return new PropertyList<uint> { AvailableList = new List<uint> { 10, 20, 30 }, CurrentValue = current, IsCyclic = cyclic };
    }

    [Fact]
    public void CyclicListWrapsAtItsEnds()
    {
        PropertyList<uint> list = List(30, true);
        Assert.True(list.canNext());
        Assert.Equal(10u, list.next());
        Assert.Equal(30u, list.prev());
    }

    [Fact]
    public void PlainListStopsAtItsEnds()
    {
        PropertyList<uint> list = List(10, false);
        Assert.False(list.canPrev());
        Assert.False(list.canFirst());
        Assert.Equal(30u, list.last());
        Assert.False(list.canNext());
        // At 30 with nothing after it, next() returns the current value instead of moving or
        // failing.
        Assert.Equal(30u, list.next());
        Assert.Equal(1, list.find(20));
    }
}
