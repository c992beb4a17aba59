using System.Linq;
using EvidenceCenter.Base.Helpers;
using Xunit;

public class Part004HubCTests {
    // The picture table: a buffer takes the first format whose leading bytes it carries.
    [Fact]
    public void PictureTableKnowsFormatsByTheirLeadingBytes() {
        byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 0x0D };
        byte[] jpeg = { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0, 0, 0, 0, 0, 0, 0 };
        byte[] text = { 0x68, 0x65, 0x6C, 0x6C, 0x6F, 0, 0, 0, 0, 0, 0, 0 };
        MediaFileInfo Find(byte[] buffer) => TaskRegistry.l9.FirstOrDefault(format => format.Options.TryAppend(buffer));

        Assert.Equal(".png", Find(png).ExtensionWithDot);
        Assert.Equal(".jpg", Find(jpeg).ExtensionWithDot);
        Assert.Null(Find(text));
        Assert.All(TaskRegistry.l9, format => Assert.Equal(MediaFileType.Image, format.MediaFileType));
    }

    // A picture's header, read from its stream: the signature, then the IHDR chunk with its size.
    [Fact]
    public void PngHeaderMatchesAPictureOfItsSize() {
        byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 0x0D, 0x49, 0x48, 0x44, 0x52,
                       0, 0, 0x04, 0xDF, 0, 0, 0x05, 0, 8, 6, 0, 0, 0, 0x1F, 0x2E, 0x3D, 0x4C };
        Assert.True(FileSignatures.PngHeader.MatchesStream(new System.IO.MemoryStream(png)));
        png[19] = 0xE0;
        Assert.False(FileSignatures.PngHeader.MatchesStream(new System.IO.MemoryStream(png)));
    }

    // Drawing formats no decoder reads are shown empty; decodable pictures are not.
    [Fact]
    public void OnlyUndecodedDrawingFormatsMatch() {
        Assert.True(TaskRegistry.IsMatchingExtension(@"C:\cases\plan.DWG"));
        Assert.True(TaskRegistry.IsMatchingExtension("logo.cdr"));
        Assert.False(TaskRegistry.IsMatchingExtension("photo.jpg"));
        Assert.False(TaskRegistry.IsMatchingExtension("noextension"));
        Assert.False(TaskRegistry.IsMatchingExtension(null));
    }

    // A link's escapes are undone with the given encoding (UTF-8 when none is given).
    [Fact]
    public void LinkTextIsUnescaped() {
        Assert.Equal("geo:55.75,37.62 (Москва)", TextUtil.UrlDecode("geo:55.75,37.62+(%D0%9C%D0%BE%D1%81%D0%BA%D0%B2%D0%B0)", null));
        Assert.Equal("100%", TextUtil.UrlDecode("100%", null));
        Assert.Null(TextUtil.UrlDecode(null, null));
    }

    // The highlighted request is looked for at or before the tag position, case ignored.
    [Fact]
    public void RequestIsFoundBackwardFromTheTag() {
        Assert.Equal(4, TextUtil.FindBackward("the Quick quick fox", "quick", 5));
        Assert.Equal(10, TextUtil.FindBackward("the Quick quick fox", "quick", 10));
        Assert.Equal(-1, TextUtil.FindBackward("the Quick quick fox", "fox", 5));
    }

    // The program's folder must not lie inside the temp folder for its media tools to run.
    [Fact]
    public void AppFolderMustBeOutsideTempFolder() {
        Assert.True(PathPrefixChecker.Check(@"C:\Program Files\App", @"C:\Users\u\AppData\Local\Temp\"));
        Assert.False(PathPrefixChecker.Check(@"C:\Users\u\AppData\Local\Temp\App", @"C:\Users\u\AppData\Local\Temp"));
        Assert.True(PathPrefixChecker.Check(@"C:\TempApp", @"C:\Temp"));
    }
}
