/*
 * Fixes how application profiles are built from a found file; subclasses supply the type, name and
 * label.
 */
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;

internal abstract class BaseApplicationProfileAnalyzer : ProfileBase
{
	protected sealed override ApplicationProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
	{
		// The volume must implement IKeyAbstraction to supply its Id, or the cast throws.
		return new ApplicationProfile(GetApplicationType(), this, file.FullName, GetProfileName(context, file), ((IKeyAbstraction)context).Id, GetProfileLabel(file), false);
	}

	/// <summary>
	/// The default ignores the file and labels every profile with DisplayName.
	/// </summary>
	protected virtual string GetProfileLabel(FileInfo file)
	{
		return DisplayName;
	}
}
