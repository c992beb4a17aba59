using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Launcher.Licensing;
using EvidenceCenter.Launcher.Protection;
using EvidenceCenter.LicenseActivator;
using Fennetor.Core.License;
using Xunit;

namespace Security.Tests.Part011
{
    /// <summary>
    /// The launcher's licence file reading: a plain licence file (.xml or .lin) or a zipped one
    /// (.zip, installed as triage.layers) holding triage.lin, its expiry and its fit to this build.
    /// </summary>
    [Collection(AppFolderCollection)]
    public class FeaturesManagerTests : IDisposable
    {
        /// <summary>
        /// Tests that set the application folder (an environment variable) run one at a time.
        /// </summary>
        public const string AppFolderCollection = "Part011 application folder";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "p011-" + Guid.NewGuid().ToString("N"));

        public FeaturesManagerTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        internal static string Licence(params (string Name, string Value)[] features)
        {
            var text = "<triage><hardwareId>00A1B2C3\r\n</hardwareId><hardwareId>DEADBEEF</hardwareId>";
            foreach (var (name, value) in features)
            {
                text += $"<feature><name>{name}</name><value>{value}</value></feature>";
            }

            return text + "</triage>";
        }

        private string Write(string fileName, string text)
        {
            var path = Path.Combine(_folder, fileName);
            File.WriteAllText(path, text);
            return path;
        }

        private string Zip(string fileName, string entryName, string text)
        {
            var path = Path.Combine(_folder, fileName);
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                zip.PutNextEntry(new ZipEntry(entryName));
                var bytes = Encoding.UTF8.GetBytes(text);
                zip.Write(bytes, 0, bytes.Length);
            }

            return path;
        }

        [Fact]
        public void ReadsPlainLicenceFile()
        {
            var path = Write("licence.xml", Licence(("CustomerName", "ACME"), ("LicenseType", "Paid"),
                ("LicenseExpiration", "2099.01.31 00:00:00"), ("RegistrationKey", "KEY-1"), ("Checkm8", "True"),
                ("CustomerName", "second"), ("Broken", "yes")));

            var manager = new FeaturesManager(path);

            Assert.True(manager.IsConfigurationValid);
            Assert.Equal(path, manager.FeatureFilePath);
            Assert.Equal("ACME", manager.CustomerName);
            Assert.Equal(LicenseType.Paid, manager.LicenseType);
            Assert.Equal(new[] { "00A1B2C3", "DEADBEEF" }, manager.HardwareIds);
            Assert.Equal("KEY-1", manager.RegistrationKey);
            Assert.True(manager.HasFeature("Checkm8"));
            Assert.False(manager.HasFeature("Broken"));
            Assert.False(manager.HasFeature("Missing"));
            Assert.Equal(new DateTime(2099, 1, 31), manager.GetFeatureDateTimeValue("LicenseExpiration"));
            Assert.False(manager.IsLicenseExpired);
        }

        [Fact]
        public void ModulesAreReadFromTheirOwnEntries_FirstOneWins()
        {
            var manager = new FeaturesManager(Write("licence.xml", "<triage>" +
                "<module><name>MobileForensics</name><value>true</value></module>" +
                "<module><name>MobileForensics</name><value>false</value></module>" +
                "<module><name>CloudForensics</name><value>false</value></module>" +
                "<module><name>TeamEdition</name><value>True</value></module>" +
                "<feature><name>DroneForensics</name><value>true</value></feature></triage>"));

            Assert.True(manager.HasModule(Features.ModuleMobileForensics));
            Assert.False(manager.HasModule(Features.ModuleCloudForensics));
            Assert.False(manager.HasModule(Features.ModuleDroneForensics));
            Assert.False(manager.HasFeature(Features.ModuleMobileForensics));
            Assert.True(manager.IsTeamEdition);
        }

        // The file is closed once read, so the wizard can replace it at once.
        [Fact]
        public void LicenceFileIsClosedAfterReading()
        {
            var path = Write("triage.lin", Licence(("CustomerName", "Old")));
            Assert.Equal("Old", new FeaturesManager(path).CustomerName);

            File.WriteAllText(path, Licence(("CustomerName", "New")));

            Assert.Equal("New", new FeaturesManager(path).CustomerName);
        }

        [Fact]
        public void UsbKeyLicenceShowsHardwareIdsAsKey()
        {
            var manager = new FeaturesManager(Write("triage.lin", Licence(("UsbKey", "true"), ("RegistrationKey", "KEY-1"))));

            Assert.True(manager.IsConfigurationValid);
            Assert.Equal("00A1B2C3, DEADBEEF", manager.RegistrationKey);
        }

        [Fact]
        public void MissingOrBrokenFileIsNotValid()
        {
            Assert.False(new FeaturesManager(Path.Combine(_folder, "none.xml")).IsConfigurationValid);
            Assert.False(new FeaturesManager(Write("broken.xml", "<triage><feature>")).IsConfigurationValid);
        }

        [Fact]
        public void UnpacksZippedLicence()
        {
            var path = Zip("licence.zip", "triage.lin", Licence(("CustomerName", "Zipped"), ("LicenseType", "Demo")));

            var manager = new FeaturesManager(path);

            Assert.True(manager.IsConfigurationValid);
            Assert.False(manager.IsFailedToUnpackLicense);
            Assert.Equal("Zipped", manager.CustomerName);
            Assert.Equal(LicenseType.Demo, manager.LicenseType);
            Assert.NotEqual(path, manager.FeatureFilePath);
            File.Delete(manager.FeatureFilePath);
        }

        [Fact]
        public void ZipWithoutLicenceEntryFailsToUnpack()
        {
            var manager = new FeaturesManager(Zip("licence.zip", "other.lin", Licence(("CustomerName", "ACME"))));

            Assert.True(manager.IsFailedToUnpackLicense);
            Assert.False(manager.IsConfigurationValid);
            Assert.Equal(ActivationErrorType.NoError, manager.CheckLicenseTypeToBuildType());
        }

        [Fact]
        public void InstalledLicenceIsUnpackedIntoAppFolder()
        {
            Zip("triage.layers", "triage.lin", Licence(("CustomerName", "Installed"), ("LicenseType", "Paid")));
            var previous = Environment.GetEnvironmentVariable("EvidenceCenterPortablePath");
            Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", _folder);
            try
            {
                var manager = new FeaturesManager();

                Assert.True(manager.IsConfigurationValid);
                Assert.Equal("Installed", manager.CustomerName);
                Assert.True(File.Exists(Path.Combine(_folder, "triage.lin")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", previous);
            }
        }

        [Theory]
        [InlineData("2001.05.01 10:00:00", true)]
        [InlineData("2099.05.01 10:00:00", false)]
        [InlineData("01/05/2099", true)]
        [InlineData("", true)]
        public void ExpiryFollowsLicenceDate(string expiration, bool expired)
        {
            var manager = new FeaturesManager(Write("licence.xml", Licence(("LicenseExpiration", expiration))));

            Assert.Equal(expired, manager.IsLicenseExpired);
        }

        [Theory]
        [InlineData("Paid", "", ActivationErrorType.NoError)]
        [InlineData("paid", "", ActivationErrorType.OldTypeOfLicense)]
        [InlineData("Academic", "", ActivationErrorType.IncorrectBuildTypeForAcademicLicense)]
        [InlineData("Paid", "InstantMessengers", ActivationErrorType.OldTypeOfLicense)]
        [InlineData("Paid", "UsbKey", ActivationErrorType.IncorrectLicenseTypeForFixedBuild)]
        [InlineData("Paid", "NetworkLicense", ActivationErrorType.IncorrectLicenseTypeForFixedBuild)]
        public void LicenceTypeMustFitBuild(string licenseType, string feature, ActivationErrorType expected)
        {
            var manager = new FeaturesManager(Write("licence.xml",
                Licence(("LicenseType", licenseType), (feature == "" ? "Other" : feature, "true"))));

            Assert.Equal(expected, manager.CheckLicenseTypeToBuildType());
        }
    }

    /// <summary>
    /// The wizard's licence steps that run without WPF: installing a picked licence file into the
    /// application folder, and the activation that the licence service refuses.
    /// </summary>
    [Collection(FeaturesManagerTests.AppFolderCollection)]
    public class LicenceWizardStepTests : IDisposable
    {
        private readonly string _appFolder = Path.Combine(Path.GetTempPath(), "p011-app-" + Guid.NewGuid().ToString("N"));
        private readonly string _otherFolder = Path.Combine(Path.GetTempPath(), "p011-other-" + Guid.NewGuid().ToString("N"));
        private readonly string _previousAppFolder = Environment.GetEnvironmentVariable("EvidenceCenterPortablePath");
        private readonly string _installedLicence;

        public LicenceWizardStepTests()
        {
            Directory.CreateDirectory(_appFolder);
            Directory.CreateDirectory(_otherFolder);
            Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", _appFolder);
            _installedLicence = Path.Combine(_appFolder, "triage.lin");
            File.WriteAllText(_installedLicence, FeaturesManagerTests.Licence(("CustomerName", "Old"), ("RegistrationKey", "KEY-1")));
            ApplicationEnvironment.FeaturesManager = new FeaturesManager(_installedLicence);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", _previousAppFolder);
            ApplicationEnvironment.FeaturesManager = null;
            Directory.Delete(_appFolder, true);
            Directory.Delete(_otherFolder, true);
        }

        // The browse page's install step: the picked file, plain or zipped and under any name, is
        // the licence that the next start reads from the application folder.
        [Theory]
        [InlineData("renewed-licence.xml")]
        [InlineData("renewed-licence.zip")]
        public void NewLicenceReplacesInstalledOne(string pickedName)
        {
            var picked = Path.Combine(_otherFolder, pickedName);
            var licence = FeaturesManagerTests.Licence(("CustomerName", "New"));
            if (pickedName.EndsWith(".zip"))
            {
                using (var zip = new ZipOutputStream(File.Create(picked)))
                {
                    zip.PutNextEntry(new ZipEntry(Features.LicenseUncompressedFile));
                    var bytes = Encoding.UTF8.GetBytes(licence);
                    zip.Write(bytes, 0, bytes.Length);
                }
            }
            else
            {
                File.WriteAllText(picked, licence);
            }

            Assert.True(LicenseWizardHelper.SetNewLicenseFile(picked));

            Assert.False(File.Exists(Path.Combine(_appFolder, pickedName)));
            Assert.Equal("New", new FeaturesManager().CustomerName);
        }

        [Fact]
        public void PickingInstalledLicenceKeepsIt()
        {
            // The wizard hands over Windows paths; MONO_IOMAP lets them through here.
            Assert.True(LicenseWizardHelper.SetNewLicenseFile(_installedLicence.Replace("/", "\\")));

            Assert.True(File.Exists(_installedLicence));
        }

        [Fact]
        public void MissingLicenceFileIsRefused()
        {
            Assert.False(LicenseWizardHelper.SetNewLicenseFile(Path.Combine(_otherFolder, "none.xml")));

            Assert.True(File.Exists(_installedLicence));
        }

        [Theory]
        [InlineData("", LicensingStatus.SpLicenseIsNotActivated)]
        [InlineData("UsbKey", LicensingStatus.DongleIsNotInserted)]
        [InlineData("UsbKey,NetworkLicense", LicensingStatus.ServerNotExecuted)]
        public void LicenceWithoutItsDongleIsNotValid(string features, LicensingStatus expected)
        {
            var licence = FeaturesManagerTests.Licence(Array.ConvertAll(
                features.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), name => (name, "true")));
            File.WriteAllText(Path.Combine(_otherFolder, "x.xml"), licence);
            var information = Information.GetInformation(new FeaturesManager(Path.Combine(_otherFolder, "x.xml")));

            Assert.Equal(expected, information.Refresh());
            Assert.Empty(information.AllFoundLicenses);
            Assert.Equal(string.Empty, information.MatchedLicense);
        }

        [Fact]
        public void LicenceServiceRefusesActivation()
        {
            var activator = new SpLicenseActivator();

            Assert.Equal(GrdSpE.ActivationError, activator.ActivateAuto());
            Assert.Equal(GrdSpE.ActivationError, activator.GenerateSendToServerFile(_otherFolder, out var requestFile));
            Assert.Equal(string.Empty, requestFile);
            Assert.Equal(GrdSpE.InvalidArg, activator.ActivateByFromServerFile(Path.Combine(_otherFolder, "info.fromserver")));
        }
    }
}
