using System;
using System.Collections.Generic;
using System.Linq;
using ImmutableCollections;
using Xunit;

public class CollectionsTests
{
    [Fact]
    public void ArrayAddInsertSetRemoveMapKeepOrder()
    {
        var a = new[] { 1, 2, 4 }.ToArrayImmutable();
        var b = a.Insert(2, 3).Set(0, 10).Remove(2);
        Assert.Equal(new[] { 1, 2, 4 }, a);
        Assert.Equal(new[] { 10, 3, 4 }, b);
        Assert.Equal(3, b.Count);
        Assert.Equal(new[] { "10", "3", "4" }, b.Map(x => x.ToString()));
        Assert.Equal(new[] { 10, 4 }, b.RemoveAt(1));
    }

    [Fact]
    public void SetAddRemoveAndAlgebra()
    {
        var s = new[] { 5, 1, 3 }.Aggregate(ImmutableSet<int>.Empty, (x, i) => x.Add(i).Item1);
        Assert.Equal(new[] { 1, 3, 5 }, s);
        var again = s.Add(3);
        Assert.False(again.Item2);
        Assert.Equal(3, again.Item1.Count);
        var removed = s.Remove(4);
        Assert.False(removed.Item2);
        Assert.Equal(3, removed.Item1.Count);
        Assert.Equal(2, s.Remove(1).Item1.Count);
        Assert.Equal(new[] { 1, 2, 3, 5 }, s.UnionWith(new[] { 2, 3 }));
        Assert.Equal(new[] { 3 }, s.IntersectWith(new[] { 2, 3 }));
        Assert.Equal(new[] { 1, 2, 5 }, s.SymmetricExceptWith(new[] { 2, 3 }));
        Assert.Equal(new[] { 5 }, s.ExceptWith(new[] { 1, 3 }));
        Assert.True(s.IsSubsetOf(new[] { 1, 2, 3, 4, 5 }));
        Assert.False(s.IsSubsetOf(new[] { 1, 3 }));
        Assert.True(s.IsSupersetOf(new[] { 1, 5 }));
        Assert.True(s.IsProperSupersetOf(new[] { 1, 5 }));
        Assert.Equal(new[] { 1, 2, 5 }, s.SymmetricExceptWith(new[] { 2, 3, 2 }));
        Assert.False(s.IsProperSubsetOf(new[] { 1, 3, 5, 5 }));
        Assert.False(s.IsProperSupersetOf(new[] { 1, 3, 5, 1 }));
        Assert.True(s.IsProperSupersetOf(new[] { 1, 1, 1 }));
    }

    [Fact]
    public void MapAddSetRemoveLookupInKeyOrder()
    {
        var m = ImmutableMap<string, int>.Empty.Add("b", 2).Add("a", 1).Set("c", 3).Set("b", 20);
        Assert.Equal(3, m.Count);
        Assert.Equal(new[] { "a", "b", "c" }, m.Keys);
        Assert.Equal(new[] { 1, 20, 3 }, m.Values);
        Assert.Equal(20, m["b"]);
        Assert.True(m.TryGetValue("c", out var c) && c == 3);
        Assert.False(m.ContainsKey("d"));
        var removed = m.Remove("a");
        Assert.True(removed.Item2);
        Assert.Equal(2, removed.Item1.Count);
        Assert.False(removed.Item1.Remove("a").Item2);
        Assert.Equal(new[] { 10, 200, 30 }, m.Map(v => v * 10).Values);
    }

    [Fact]
    public void MapsWithEqualContentAreEqual()
    {
        var m1 = ImmutableMap<string, bool>.Empty.Add("x", true).Add("y", false);
        var m2 = ImmutableMap<string, bool>.Empty.Add("y", false).Add("x", true);
        Assert.True(m1.Equals(m2));
        Assert.False(m1.Equals(m2.Set("y", true)));
        Assert.False(m1.Equals(m2.Remove("y").Item1));
    }

    [Fact]
    public void ErrorPaths()
    {
        var m = ImmutableMap<string, int>.Empty.Add("a", 1);
        Assert.Throws<ArgumentException>(() => m.Add("a", 2));
        Assert.Throws<KeyNotFoundException>(() => m["z"]);
        Assert.Throws<NotSupportedException>(() => ((IDictionary<string, int>)m).Add("b", 2));
        Assert.Throws<NotSupportedException>(() => ((ICollection<int>)ImmutableSet<int>.Empty).Add(1));
        Assert.Throws<NotSupportedException>(() => ((IList<int>)ImmutableArray<int>.Empty).Insert(0, 1));
    }
}
