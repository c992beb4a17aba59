using System;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.Ui.Controller.Filters;
using Fennetor.Ui.Icons;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// 015: the icon file names the reports and trees show for found items.
    /// </summary>
    public class Part015Tests
    {
        [Theory]
        // A brand with its own icon keeps the casing of its file name.
        [InlineData(MailClientType.Outlook, "Outlook.ico")]
        [InlineData(MailClientType.Gmail, "gmail.ico")]
        // Containers and sources without a brand share the generic mail icon.
        [InlineData(MailClientType.MBox, "mail.ico")]
        [InlineData(MailClientType.Unknown, "mail.ico")]
        // Clients that share one icon file.
        [InlineData(MailClientType.VkMail, "mailrumail.ico")]
        [InlineData(MailClientType.RUMail, "mailrumail.ico")]
        // EML files use "email", not the generic "mail".
        [InlineData(MailClientType.EML, "email.ico")]
        // Values with no case of their own fall back to the generic icon, never to no icon.
        [InlineData(MailClientType.AndroidEmail, "mail.ico")]
        public void MailIcon_FollowsTheClient(MailClientType client, string expected)
        {
            Assert.Equal(expected, MailIcons.GetIconName(client));
        }

        // The export tree's group icons: categories share icon files (images and their links,
        // mail and special accounts); a category with no entry gets no icon, never a default one.
        // Encryption badges: only Ok, FailedDecrypt and DecryptionRequired have one.
        [Fact]
        public void ExportIcons_HistoryGroupsAndEncryptionBadges()
        {
            Assert.Equal("images.ico", EvidenceCenter.Helpers.IcoHelper.GetIconName(HistoryType.Images));
            Assert.Equal("images.ico", EvidenceCenter.Helpers.IcoHelper.GetIconName(HistoryType.Images_link));
            Assert.Equal("mail.ico", EvidenceCenter.Helpers.IcoHelper.GetIconName(HistoryType.SpecialAccounts));
            Assert.Equal("chats.ico", EvidenceCenter.Helpers.IcoHelper.GetIconName(HistoryType.Messengers));
            Assert.Equal(string.Empty, EvidenceCenter.Helpers.IcoHelper.GetIconName(HistoryType.Undefined));

            Assert.Equal("decrypted.ico", EvidenceCenter.Helpers.IcoHelper.GetEncryptionStatusIco(Fennetor.IO.Handles.EncryptionStatus.Ok));
            Assert.Equal("faileddecrypt.ico", EvidenceCenter.Helpers.IcoHelper.GetEncryptionStatusIco(Fennetor.IO.Handles.EncryptionStatus.FailedDecrypt));
            Assert.Equal("encrypted_files.ico", EvidenceCenter.Helpers.IcoHelper.GetEncryptionStatusIco(Fennetor.IO.Handles.EncryptionStatus.DecryptionRequired));
            Assert.Equal(string.Empty, EvidenceCenter.Helpers.IcoHelper.GetEncryptionStatusIco(Fennetor.IO.Handles.EncryptionStatus.Encrypted));
            Assert.Equal(string.Empty, EvidenceCenter.Helpers.IcoHelper.EncryptionStatusIconName((IVolume)null));
        }

        private sealed class NoText
        {
        }

        // Icon columns: fixed width 16, no fill, placed in reports only when a text getter is given;
        // the typed getters see the row as its own type.
        [Fact]
        public void IconColumn_TypedGettersAndReportRule()
        {
            var column = ItemListColumnInfo<string>.CreateIconColumn(Guid.NewGuid(), "Icon", "Icon",
                row => row.Length, row => -row.Length, filterType: AtomicCriterionType.None);

            Assert.True(column.IsIconColumn);
            Assert.Equal(16, column.MinimumWidth);
            Assert.False(column.IsFillSizeMode);
            Assert.True(column.IsExcludedFromReport);
            Assert.Equal(AtomicCriterionType.None, column.FilterType);
            Assert.Equal(3, column.GetValueByKeyAbstraction("abc"));
            Assert.Equal(-3, column.GetValueForOrderByKeyAbstraction("abc"));

            var withText = ItemListColumnInfo<string>.CreateIconColumn(Guid.NewGuid(), "Icon", "Icon",
                row => row.Length, row => row.Length, value => "n=" + value);
            Assert.False(withText.IsExcludedFromReport);
            Assert.Equal("n=3", withText.GetStringValueByKeyAbstraction(3));
            Assert.Equal("n=3", withText.GetToolTipByKeyAbstraction(3));
        }

        // Without a text getter a cell shows the value's text; bytes and null show nothing, and a
        // value whose text is only its type name gets no tooltip. Without an order getter, sorting
        // uses the value.
        [Fact]
        public void Column_GenericTextAndTooltip()
        {
            var column = new ItemListColumnInfo<object>(Guid.NewGuid(), "Value", "Value", row => row);

            Assert.Equal("42", column.GetStringValueByKeyAbstraction(42));
            Assert.Equal(string.Empty, column.GetStringValueByKeyAbstraction(new byte[] { 1 }));
            Assert.Equal(string.Empty, column.GetStringValueByKeyAbstraction(null));
            Assert.Null(column.GetToolTipByKeyAbstraction(null));
            Assert.Null(column.GetToolTipByKeyAbstraction(new NoText()));
            Assert.Equal("42", column.GetToolTipByKeyAbstraction(42));
            Assert.Equal(42, column.GetValueForOrderByKeyAbstraction(42));
            Assert.Equal("Properties_Terms_General", column.Category);
            Assert.Null(new ItemListColumnInfo<object>(Guid.NewGuid(), "Empty", "Empty", null).GetValueByKeyAbstraction(1));
        }

        private sealed class Device : Fennetor.Core.DataModel.Disk.IDevice
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Path { get; set; }
            public Fennetor.IO.Handles.DeviceType TypeOfDevice { get; set; }
            public Fennetor.Core.DataModel.Encryption.IDecryptionParameters DecryptionParameters { get; set; }
            public Fennetor.IO.Handles.EncryptionStatus EncryptionStatus { get; set; }
            public Fennetor.Core.DataModel.Disk.IDiskInformation DiskInformation { get; set; }
        }

        private static System.Collections.Generic.KeyValuePair<string, string> Pair(string key, string value)
            => new System.Collections.Generic.KeyValuePair<string, string>(key, value);

        // Device properties for reports: a format counts only with enough of its own keys (EWF and
        // AFF more than three, OFB more than two, keys in any casing); the report labels map source
        // keys to resource names and pass unknown keys through; rows start with name and path.
        [Fact]
        public void DeviceProperties_FormatRulesAndLabels()
        {
            var helper = new Fennetor.UiElements.Helpers.DevicePropertiesHelper();
            var ewfKeys = new[] { Pair("md5", "a"), Pair("SHA1", "b"), Pair("GUID", "c") };

            Assert.False(helper.IsEwf(Fennetor.IO.Handles.DeviceType.EwfImageCd, ewfKeys));
            Assert.True(helper.IsEwf(Fennetor.IO.Handles.DeviceType.EwfImageCd, ewfKeys.Concat(new[] { Pair("Notes", "n") })));
            Assert.False(helper.IsEwf(Fennetor.IO.Handles.DeviceType.AffImage, ewfKeys.Concat(new[] { Pair("Notes", "n") })));
            Assert.True(helper.IsOfb(Fennetor.IO.Handles.DeviceType.Ofb, new[] { Pair("Product Name", "x"), Pair("Product Type", "y"), Pair("Acquiry Date", "z") }));
            Assert.False(helper.IsOfb(Fennetor.IO.Handles.DeviceType.Ofb, new[] { Pair("Product Name", "x"), Pair("Product Type", "y") }));
            Assert.True(helper.IsCloudImage(new[] { Pair("AmazonBucket", "b") }));
            Assert.False(helper.IsCloudImage(new[] { Pair("amazonbucket", "b") }));
            Assert.True(helper.IsITunes(Fennetor.IO.Handles.DeviceType.ITunesIosMtp));

            Assert.Equal("AcquisitionToolName", helper.ReplaceResourceKey("afflib_version"));
            Assert.Equal("DeviceModel", helper.ReplaceResourceKey("Product Name"));
            Assert.Equal("product name", helper.ReplaceResourceKey("product name"));

            var device = new Device { Name = "Phone", Path = @"C:\backup", TypeOfDevice = Fennetor.IO.Handles.DeviceType.ITunesIosMtp };
            Assert.Equal(new[] { Pair("Name", "Phone"), Pair("Path", @"C:\backup") }, helper.GetDiskProperties(device).Take(2));
            Assert.Empty(helper.GetDeviceProperties(null));
        }
    }
}
