/*
 * Provides a file-system profile source that matches files by name and makes each match into a
 * Bluetooth-preferences wireless configuration profile. The base class runs the search and calls
 * LoadProfile for each file it finds.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.SystemFiles.Mac;

internal sealed class BluetoothProfileAnalyzer : FileSystemProfileSource<WirelessConfigurationProfile>
{
	private const string BluetoothPlistName = "com.apple.Bluetooth.plist";

	public override ProfileSearchHeuristic ProfileSearchHeuristic
	{
		get
		{
			return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 16));
		}
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 10,
				Minor = 0,
				Build = 0,
				Version = 0
			};
		}
	}

	protected override WirelessConfigurationProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
	{
		// Only the file's full path and the display name go into the profile; this method does not
		// read the file's contents.
		return new WirelessConfigurationProfile(ConfigurationKind.BluetoothPreferences, this, file.FullName, DisplayName);
	}
}
