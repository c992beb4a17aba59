/// <summary>
/// Points the shared SqliteProfileBase search at a SQLite file called PairedDevices, with its
/// profile key from ProfileHelper.TransformText.
/// </summary>
internal sealed class PairedDevicesProfile : SqliteProfileBase
{
	internal const string PairedDevicesName = "PairedDevices";

	protected override string GetProfileName()
	{
		return "PairedDevices";
	}

	internal override string SqliteFileName()
	{
		return "PairedDevices";
	}

	protected override string ProfileKey()
	{
		return ProfileHelper.TransformText("", 4);
	}
}
