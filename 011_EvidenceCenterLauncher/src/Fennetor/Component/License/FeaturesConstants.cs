namespace Fennetor.Core.License
{
	/// <summary>
	/// Element and file names of the licence XML; a licence written with other names will not be
	/// found or parsed.
	/// </summary>
	public class FeaturesConstants
	{
		/// <summary>
		/// Tag name of root xml element in license file.
		/// </summary>
		public const string SignatureContainerDefElementName = "triage";

		/// <summary>
		/// Tag name of signature xml element in license file.
		/// </summary>
		public const string SignatureElementName = "signature";

		/// <summary>
		/// Tag name of hardware id xml element in license file.
		/// </summary>
		public const string HardwareIdElementName = "hardwareId";

		/// <summary>
		/// Tag name of feature xml element in license file.
		/// </summary>
		public const string FeatureElementName = "feature";

		/// <summary>
		/// Tag name of feature name xml element in license file.
		/// </summary>
		public const string FeatureNameElementName = "name";

		/// <summary>
		/// Tag name of feature value xml element in license file.
		/// </summary>
		public const string FeatureValueElementName = "value";

		/// <summary>
		/// Tag name of username xml element in license file.
		/// </summary>
		public const string UserNameElementName = "userName";

		/// <summary>
		/// Plain licence file name, kept beside the packed form below.
		/// </summary>
		public const string LicenseFilename = "triage.lin";
		public const string PackedLicenseFilename = "triage.layers";
	}
}
