/*
 * Accepts an anchor file as a profile when its name ends with .xhtml and its first 100 bytes
 * contain the UTF-8 bytes of {" (a JSON object opening a quoted key). The resulting profile is
 * built from the whole directory rather than from the file.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

/// <summary><c>Profile</c>s container for <see cref="MessengerType.TelegramX"/>.</summary>
internal sealed class XhtmlProfileSource : MessengerSearcherAltBase
{
    private const string Extension = ".xhtml";
    /// <summary>
    /// Set once by the static constructor and shared by every instance; it holds the two-byte
    /// marker searched for in each file prefix.
    /// </summary>
    private static readonly byte[] JSONFIELD;

    static XhtmlProfileSource()
    {
        JSONFIELD = System.Text.Encoding.UTF8.GetBytes("{\"");
    }

    public override MessengerType GetMessengerType() => MessengerType.TelegramX;

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo profileDirectory, FileInfo anchorFile, IList<string> anchorFileRelativeNames, int startProfileOrder, IList<IProfile> alreadyParsedProfiles, ITaskLogger exeVersion)
    {
        // The cheap name test runs first, so files are opened only when their names end in .xhtml.
        if (!NameMatcher.EndsWith(anchorFile.Name, Extension) || !CheckTelegramXFileStructure(anchorFile))
            yield break;

        yield return ImProfileFactory.CreateFromDirectory(this, profileDirectory, context, "", "");
    }

    /// <summary>
    /// Determines whether <paramref name="file"/> is valid for this xhml file.
    /// </summary>
    /// <param name="file">File to check for validity.</param>
    private static bool CheckTelegramXFileStructure(IFileInfo file)
    {
        const int prefixBytes = 100;

        using (var stream = file.OpenRead())
        {
            byte[] contents = new byte[prefixBytes];
            // If one read returns fewer than 100 bytes the file is rejected, so a 60-byte file
            // fails even when it starts with {".
            if (stream.Read(contents, 0, contents.Length) != contents.Length) return false;
            // The marker may begin anywhere in the 100-byte prefix; a null position means it was
            // not found.
            int? pos = Fennetor.IO.ByteArrayHelper.FindSubArrayStart(contents, JSONFIELD);
            return pos.HasValue;
        }
    }
}
