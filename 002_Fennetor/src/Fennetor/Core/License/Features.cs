/*
 * Defines string keys for licensable modules, for single license entries, and for the values a
 * license-type entry can take. The single entries include product name, customer, expiration, USB
 * key, network license, registration key and hardware id. Code elsewhere compares license data
 * against these names, so changing a value's text changes which entries match.
 */
namespace Fennetor.Core.License
{
	public class Features
	{
		public const string OldFeatureInstantMessengers = "InstantMessengers";

		public const string ModuleComputerForensics = "ComputerForensics";

		public const string ModuleMobileForensics = "MobileForensics";

		public const string ModuleCloudForensics = "CloudForensics";

        public const string ModuleEncryptionDetection = "EncryptionDetection";

		public const string ModuleEncryptionWDE = "EncryptionWDE";

		public const string ModuleEncryptionFile = "EncryptionFile";

		public const string ModuleIncidentsInvestigations = "IncidentsInvestigations";

		public const string ModuleYaraAndSigmaRules = "YaraAndSigmaRules";

		public const string ModuleDroneForensics = "DroneForensics";

		public const string ModuleRemoteAcquisition = "RemoteAcquisition";

		public const string ModuleCheckm8 = "Checkm8";

		public const string ModuleCrossCaseSearch = "CrossCaseSearch";

		public const string ModuleFileSystem = "FileSystem";

		public const string ModuleSqliteViewer = "SqliteViewer";

		public const string ModuleTeamEdition = "TeamEdition";

		/// <summary>
		/// From here on, the constants name single license entries rather than modules.
		/// </summary>
		public const string FeatureProductName = "ProductName";

		public const string FeatureCustomerName = "CustomerName";

		/// <summary>
		/// This is the key of the entry whose value is one of the license-type constants further
		/// down, such as Paid or Trial.
		/// </summary>
		public const string LicenseTypeKey = "LicenseType";

		public const string FeatureLicenseExpiration = "LicenseExpiration";

		public const string FeatureStrictExpirationDate = "StrictExpirationDate";

		public const string FeatureUsbKey = "UsbKey";

        public const string FeatureNetworkLicense = "NetworkLicense";

		public const string FeatureRegistrationKey = "RegistrationKey";

		public const string FeatureNetworkHardwareId = "NetworkHardwareId";

		public static readonly string[] AllModules = new string[0];

		// License types
		public const string PaidLicenseTypeKey = "Paid";

		public const string AcademicLicenseTypeKey = "Academic";

		public const string NotForResaleLicenseTypeKey = "NotForResale";

		public const string DemoLicenseTypeKey = "Demo";

		/// <summary>
		/// Has the same text as Constants.ProductEditionName.
		/// </summary>
		public const string TrialTypeKey = "Trial";

		public const string ReaderTypeKey = "Reader";
	}
}
