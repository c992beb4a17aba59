/// <summary>
/// Defines a filename-based profile filed under the Backups kind; it does not override Version.
/// </summary>
internal class TimeMachineAnalyzer : FilenameProfileBase
{
	private const string TimeMachinePlistName = "com.apple.TimeMachine.plist";

	protected override string GetProfileName()
	{
		return ProfileHelper.TransformText("", 4);
	}

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.Backups;
	}
}
