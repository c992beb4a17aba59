/*
 * Shared base for file-based profile sources. LoadProfile builds an ApplicationProfile from the
 * subclass's application type, the file's full path and GetProfileName, which falls back to
 * DisplayName unless overridden.
 */
using System.IO;
using EvidenceCenter.DataModel.Interfaces;
using Newtonsoft.Json;

internal abstract class ProfileBase : FileSystemProfileSource<ApplicationProfile>
{
    protected abstract ApplicationType GetApplicationType();

    protected override ApplicationProfile LoadProfile(IVolume context, Fennetor.IO.FileInfo file, Fennetor.IO.DirectoryInfo directory)
    {
        return new ApplicationProfile(this.GetApplicationType(), this, file.FullName, this.GetProfileName(context, file));
    }

    protected virtual string GetProfileName(IVolume context, Fennetor.IO.FileInfo file)
    {
        return this.DisplayName;
    }
}
