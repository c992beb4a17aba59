namespace Fennetor.Core.License
{
	/// <summary>
	/// XML element names read from licence signature files; their values must stay the same for
	/// existing files to be read.
	/// </summary>
	public class FeaturesConstants
	{
		// Root element for the signature money, specifies old format.
		public const string SignatureContainerDefElementName = "triage";

		// Element in the signature container content that contains raw signature.
		public const string SignatureElementName = "signature";

		// Element in the signature container with hardware id.
		public const string HardwareIdElementName = "hardwareId";

		public const string FeatureElementName = "feature";
		public const string FeatureNameElementName = "name";
		public const string FeatureValueElementName = "value";
		public const string UserNameElementName = "userName";

		// A license file has the same name regadless of binaries.
		public const string LicenseFilename = "";
		public const string PackedLicenseFilename = "";
	}
}
