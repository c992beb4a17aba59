/*
 * Reduces profile loading to a simpler hook: subclasses build a cloud profile from the file and
 * its source folder only.
 */
using Fennetor.IO;
using EvidenceCenter.DataModel.Cloud;

internal abstract class CloudFileAnalyzerBase : FileSystemProfileSource<CloudFileProfile>
{
	protected abstract CloudFileProfile CreateCloudProfile(FileInfo fileInfo, DirectoryInfo sourceFolder);

	/// <summary>
	/// Sealed, so every subclass goes through CreateCloudProfile; the volume context is not passed
	/// on.
	/// </summary>
	protected sealed override CloudFileProfile LoadProfile(IVolume context, FileInfo fileInfo, DirectoryInfo sourceFolder)
	{
		return this.CreateCloudProfile(fileInfo, sourceFolder);
	}
}
