using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Tornevio.FormulaLanguage.Run;
using Xunit;

public class FlVariantTests
{
    [Fact]
    public void ArithmeticComparisonAndLogic()
    {
        FlVariant two = 2.0, three = 3.0, yes = true, no = false;
        Assert.Equal(5.0, (double)(two + three));
        Assert.Equal(-1.0, (double)(two - three));
        Assert.Equal(1.0, (double)(three % two));
        Assert.True(two < three && three >= two);
        Assert.True(two == 2.0 && two != three);
        Assert.False((bool)(yes && no));
        Assert.True((bool)(no || !no));
        Assert.Equal("2 true", two + " " + yes);
    }

    [Fact]
    public void ConversionsCheckTheKind()
    {
        FlVariant yes = true, half = 0.5, four = 4.0;
        Assert.Throws<Exception>(() => yes == half);
        Assert.Throws<Exception>(() => (double)yes);
        Assert.Throws<Exception>(() => (bool)half);
        Assert.Throws<Exception>(() => (int)half);
        Assert.Equal(4, (int)four);
        Assert.Equal(2.0, (double)Tornevio.FormulaLanguage.Math2.Sqrt(four));
        Assert.Equal(-3.0, (double)Tornevio.FormulaLanguage.Math2.MinAbs(-3.0, 3.0));
    }

    [Fact]
    public void SerializesThroughISerializable()
    {
        var formatter = new BinaryFormatter();
        var stream = new MemoryStream();
        formatter.Serialize(stream, (FlVariant)true);
        formatter.Serialize(stream, (FlVariant)2.5);
        stream.Position = 0;
        var first = (FlVariant)formatter.Deserialize(stream);
        var second = (FlVariant)formatter.Deserialize(stream);
        Assert.True(first.IsBool && (bool)first);
        Assert.Equal(2.5, (double)second);
    }
}
