using Base.Ui.WPF.Helpers;
using CommunityToolkit.Mvvm.Messaging;
using EvidenceCenter.Ui.Helpers;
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
}
