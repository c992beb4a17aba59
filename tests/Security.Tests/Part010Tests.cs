using Fennetor.Ui.Localization.Helpers;
using Xunit;

public class Part010Tests {
    [Theory]
    [InlineData(1240000L, "1.2M")]
    [InlineData(25400L, "25K")]
    [InlineData(10000L, "10K")]
    [InlineData(9999L, "9999")]
    [InlineData(-20000L, "-20000")]
    public void NumberFormatHelperShortensLargeNumbers(long number, string expected) {
        Assert.Equal(expected, NumberFormatHelper.GetFormattedNumber(number));
    }
}
