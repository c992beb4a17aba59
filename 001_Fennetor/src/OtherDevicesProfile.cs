/// <summary>
/// Points the shared SqliteProfileBase search at a SQLite file called OtherDevices, with its
/// profile key from ProfileHelper.TransformText.
/// </summary>
internal sealed class OtherDevicesProfile : SqliteProfileBase
{
	internal const string OtherDevicesName = "OtherDevices";

	protected override string GetProfileName()
	{
		return "OtherDevices";
	}

	internal override string SqliteFileName()
	{
		return "OtherDevices";
	}

	protected override string ProfileKey()
	{
		return ProfileHelper.TransformText("", 10);
	}
}
