using Xunit;

public class Part005Tests {
    [Fact]
    public void TaggedTextCarriesTheOriginalAndTheTimeZoneBehindTheDisplayText() {
        var text = TaggedText.ComposeTaggedText("1 May", "2024-05-01", "UTC+3");
        Assert.Equal("1 May", TaggedText.StripOriginalTag(text));
        Assert.Equal("1 May", TaggedText.ExtractText(text));
        Assert.Equal("2024-05-01", TaggedText.ExtractOriginalText(text));
        Assert.Equal("UTC+3", TaggedText.ExtractTimeZone(text));
    }

    [Fact]
    public void TaggedTextWithoutTagsGivesNoOriginalAndNonTextGivesEmpty() {
        var text = TaggedText.ComposeTaggedText(null, "raw", null);
        Assert.Equal(string.Empty, TaggedText.StripOriginalTag(text));
        Assert.Null(TaggedText.ExtractTimeZone(text));
        Assert.Null(TaggedText.ExtractOriginalText("plain"));
        Assert.Equal("plain", TaggedText.StripOriginalTag("plain"));
        Assert.Equal(string.Empty, TaggedText.ExtractText(42));
    }
}
