/*
 * Checks both date conversions, where 20 March 2020 is Shamsi 1399/01/01, and checks that null
 * gives empty text.
 */
using System;
using Xunit;

public class UserDefinedFunctionsTests
{
    [Fact]
    public void ToShamsiGivesPaddedShamsiText()
    {
        Assert.Equal("1399/01/01", UserDefinedFunctions.ToShamsi(new DateTime(2020, 3, 20)).Value);
    }

    [Fact]
    public void ToMiladiGivesTheGregorianDateAndEmptyTextForNull()
    {
        Assert.Equal("2020/03/20", UserDefinedFunctions.ToMiladi("1399/01/01").Value);
        Assert.Equal(string.Empty, UserDefinedFunctions.ToMiladi(null).Value);
    }
}
