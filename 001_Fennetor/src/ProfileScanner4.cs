/*
 * Finds Miranda profile databases. LoadProfiles yields at most one profile per file: the file's
 * name must contain a transformed text fragment and its header must match Signature, and the
 * profile is named after the file without its extension. GetInstallDirectory reads Install_Dir
 * from the Miranda registry key, trying HKLM before HKCU.
 */
using System.Collections.Generic;
using System.Text;

using Fennetor.Core;
using Fennetor.IO;

using EvidenceCenter.Base.Analyzers.Messenger;

using Microsoft.Win32;

using Path = Fennetor.IO.Path;

internal sealed class ProfileScanner4 : MessengerSearcherAltBase
{
    private const string RegistryKeyPath = "SOFTWARE\\Miranda";

    private const string InstallDirValueName = "Install_Dir";

    private const string DatabaseExtension = ".dat";

    private const string DatabaseSignature = "Miranda ICQ DB";

    private static readonly string MarkerText = ProfileHelper.TransformText("", 3);

    /// <summary>
    /// These are the UTF-8 bytes of the same transformed text as MarkerText, compared against the
    /// start of each file.
    /// </summary>
    private static readonly byte[] Signature = Encoding.UTF8.GetBytes(ProfileHelper.TransformText("", 3));

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Miranda;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The cheap name test runs first, and && short-circuits, so the file header is read only
        // for names that match.
        if (NameMatcher.Contains(file.Name, ProfileHelper.TransformText("", 1)) && IsMirandaDatabase(file))
        {
            string fullName = file.FullName;
            yield return ImProfileFactory.CreateFromFile(this, file, context, Path.GetFileNameWithoutExtension(fullName), "", "", "");
        }
    }

    private bool IsMirandaDatabase(FileInfo file)
    {
        return FileMatchHelper.HasHeader(file, Signature);
    }

    private string GetInstallDirectory()
    {
        string value;
        // If HKLM lacks the key, OpenSubKey returns null and HKCU is tried. If both lack it, the
        // key stays null, and using accepts null.
        using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Miranda") ?? Registry.CurrentUser.OpenSubKey("SOFTWARE\\Miranda"))
        {
            // The result is null when the key is missing or the value is not a string.
            value = registryKey?.GetValue("Install_Dir") as string;
        }

        return value;
    }
}
