/*
 * Holds string keys for licensable modules and licence attributes, plus the licence type values,
 * so callers compare against shared constants instead of literals. The licence file names are
 * taken from FeaturesConstants, so both classes always give the same names.
 */
namespace Fennetor.Core.License
{
	public class Features
	{
		public const string OldFeatureInstantMessengers = "InstantMessengers";

		/// <summary>
		/// Module keys are case-sensitive strings, so any lookup must match this exact spelling.
		/// </summary>
		public const string ModuleComputerForensics = "ComputerForensics";
		public const string ModuleMobileForensics  = "MobileForensics";
		public const string ModuleCloudForensics  = "CloudForensics";
		public const string ModuleEncryptionDetection  = "EncryptionDetection";
		public const string ModuleEncryptionWDE  = "EncryptionWDE";
		public const string ModuleEncryptionFile  = "EncryptionFile";
		public const string ModuleIncidentsInvestigations  = "IncidentsInvestigations";
		public const string ModuleYaraAndSigmaRules = "YaraAndSigmaRules";
		public const string ModuleDroneForensics = "DroneForensics";
		public const string ModuleRemoteAcquisition = "RemoteAcquisition";
		public const string ModuleCheckm8 = "Checkm8";
		public const string ModuleCrossCaseSearch = "CrossCaseSearch";
		public const string ModuleFileSystem = "FileSystem";
		public const string ModuleSqliteViewer = "SqliteViewer";
		public const string ModuleTeamEdition = "TeamEdition";

		/// <summary>
		/// Keys for licence attributes, as opposed to the module keys above.
		/// </summary>
		public const string FeatureProductName = "ProductName";
		public const string FeatureCustomerName = "CustomerName";
		public const string LicenseTypeKey = "LicenseType";
		public const string FeatureLicenseExpiration = "LicenseExpiration";
		public const string FeatureStrictExpirationDate = "StrictExpirationDate";
		public const string FeatureUsbKey = "UsbKey";
		public const string FeatureNetworkLicense = "NetworkLicense";
		public const string FeatureRegistrationKey = "RegistrationKey";
		public const string FeatureNetworkHardwareId = "NetworkHardwareId";

		/// <summary>
		/// Licence type values; the names group them into paid-style types here and demo, trial and
		/// reader types below.
		/// </summary>
		public const string PaidLicenseTypeKey = "Paid";
		public const string AcademicLicenseTypeKey = "Academic";
		public const string NotForResaleLicenseTypeKey = "NotForResale";

		public const string DemoLicenseTypeKey = "Demo";
		public const string TrialTypeKey = "Trial";
		public const string ReaderTypeKey = "Reader";

		/// <summary>
		/// Licence file names: the plain file and its zipped form, which holds the plain file at its root;
		/// a zipped licence picked on the browse page ends in the extension below.
		/// </summary>
		public const string LicenseUncompressedFile = FeaturesConstants.LicenseFilename;
		/// <summary>
		/// Because this is a const that refers to another const, it is fixed at compile time to the
		/// same value as FeaturesConstants.PackedLicenseFilename.
		/// </summary>
		public const string LicenseCompressedFile = FeaturesConstants.PackedLicenseFilename;
		/// <summary>
		/// The extension is held apart from the packed file name, which does not end in it.
		/// </summary>
		public const string LicenseCompressedFileExt = ".zip";
		public static readonly string[] AllModules = new string[]
		{
		};
	}
}
