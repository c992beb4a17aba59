/*
 * Declares a filename-based profile whose name comes from a transformed string and whose kind is
 * FileSystem.
 */
using Fennetor.IO;
using EvidenceCenter.DataModel.Profiles;

internal sealed class ProfileDescriptor : FilenameProfileBase
{
	protected override string GetProfileName()
	{
		return ProfileHelper.TransformText("000000ppi_0022", 6);
	}

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.FileSystem;
	}
}
