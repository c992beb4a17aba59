using Base.Ui.WPF.Helpers;
using CommunityToolkit.Mvvm.Messaging;
using EvidenceCenter.Base;
using EvidenceCenter.Ui.Helpers;
using Fennetor.Core.License;
using Xunit;

public class Part006Tests {
    public sealed class Ping {
        public Ping(string text) { Text = text; }
        public string Text { get; }
    }

    public sealed class PingRecipient : IRecipient<Ping> {
        public string Last;
        public int Count;
        public void Receive(Ping message) { Last = message.Text; Count++; }
    }

    [Fact]
    public void MessengerHelperDeliversToRegisteredRecipientUntilUnregistered() {
        var recipient = new PingRecipient();
        MessengerHelper.Register<Ping>(recipient);
        MessengerHelper.Send(new Ping("first"));
        Assert.Equal("first", recipient.Last);

        MessengerHelper.Unregister<Ping>(recipient);
        MessengerHelper.Send(new Ping("second"));
        Assert.Equal(1, recipient.Count);
    }

    [Fact]
    public void MessengerHelperTokenLimitsDeliveryToEqualToken() {
        var recipient = new PingRecipient();
        MessengerHelper.Register<Ping, int>(recipient, 7);
        MessengerHelper.Send(new Ping("other"), 8);
        MessengerHelper.Send(new Ping("untokened"));
        Assert.Equal(0, recipient.Count);

        MessengerHelper.Send(new Ping("mine"), 7);
        Assert.Equal("mine", recipient.Last);
        MessengerHelper.Unregister<Ping, int>(recipient, 7);
    }

#pragma warning disable CS0618
    [Fact]
    public void ConversionHelperSplitsWordsAtCapitals() {
        Assert.Equal("Foo Bar", ConversionHelper.SeparateWordsInStringByUpperLetter("FooBar"));
        Assert.Equal("I D", ConversionHelper.SeparateWordsInStringByUpperLetter("ID"));
        Assert.Equal("lower Case", ConversionHelper.SeparateWordsInStringByUpperLetter("lowerCase"));
        Assert.Equal("", ConversionHelper.SeparateWordsInStringByUpperLetter(""));
    }
#pragma warning restore CS0618

    [Fact]
    public void BrandManagerBuildsProductNameAndKeyFromShortName() {
        var brand = new Base.Ui.WPF.BrandManager.BrandManager("Short", "help.chm");
        var suffix = EnvironmentInfo.GetBitnessSuffix();
        Assert.Equal("Short Trial " + suffix, brand.ProductName);
        Assert.Equal(Constants.CompanyKey + "\\Short Trial " + suffix, brand.ProductKey);
        Assert.Equal("help.chm", brand.HelpFileName);
        Assert.Equal("Short Trial v.1.3." + brand.ProductBuildNumber + " " + suffix, brand.ProductNameWithEditionAndVersionNumber);
    }

    [Fact]
    public void BrandManagerWithoutProductKeyLeavesKeyEmptyAndKeepsGivenCustomer() {
        var brand = new Base.Ui.WPF.BrandManager.BrandManager("Short", hasProductKey: false, registeredTo: "");
        Assert.Equal(string.Empty, brand.ProductKey);
        Assert.Equal(string.Empty, brand.RegisteredTo);
        Assert.EndsWith("2002-" + System.DateTime.Now.Year, brand.CopyrightYears);
    }

    [Fact]
    public void BrandManagerFullNameMarksOnlyThe32BitProcess() {
        var brand = new Base.Ui.WPF.BrandManager.BrandManager("Short");
        var marker = EnvironmentInfo.GetArchitecture() == EnvironmentInfo.Architecture.X86 ? "(32 bit) " : "";
        Assert.Equal(Constants.CompanyName + " Short " + marker + "| v.1.3." + brand.ProductBuildNumber, brand.ProductFullNameWithBuild);
    }
}
