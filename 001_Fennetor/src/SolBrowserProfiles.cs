/*
 * Recognises .sol files by their extension and a leading byte signature, and offers directories as
 * Flash browser profiles. EnumerateProfiles2 yields at most one profile per directory, using the
 * directory's full path as both its name and its path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Browser;
using Fennetor.Core;
using Fennetor.IO;

internal sealed class SolBrowserProfiles : ProfileSearcherBase<BrowserProfile>, IBrowserProfileSearch, IProfileEnumerable<BrowserProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
    internal const string SolExtension = ".sol";
    internal const string SettingsFileName = "settings.sol";

    /// <summary>
    /// The static constructor sets this, so it is filled before IsSolDatabase reads its length.
    /// </summary>
    private static readonly byte[] SolSignature;

    internal static bool IsSolDatabase(FileInfo file)
    {
        if (!NameMatcher.EndsWith(file.Name, ".sol"))
        {
            return false;
        }
        using (Stream stream = file.CreateByteStream())
        {
            byte[] buffer = new byte[SolSignature.Length];
            // A read that returns fewer bytes than the signature, such as from a one-byte file,
            // returns false instead of comparing a partly filled buffer.
            if (stream.Read(buffer, 0, buffer.Length) != SolSignature.Length)
            {
                return false;
            }
            return buffer.SequenceEqual(SolSignature);
        }
    }

    protected override IEnumerable<BrowserProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> fileNames, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        string path = directory.FullName;
        // Three checks each end the enumeration with no profile: the path text contains .sol, the
        // directory holds .sol files, or its parent does.
        if (path.Contains(".sol"))
        {
            yield break;
        }
        if (CollectionHelper.Any<string>(directory.GetFileNames(".sol")))
        {
            yield break;
        }
        using (DirectoryInfo parent = directory.Parent)
        {
            if (parent != null && parent.GetFileNames(".sol").Any())
            {
                yield break;
            }
        }
        // For a directory /data/flash that passes all three checks, the profile gets /data/flash
        // as both its name and its path.
        yield return new BrowserProfile(GetBrowserType(), this, path, path);
    }

    [SpecialName]
    public BrowserType GetBrowserType()
    {
        return BrowserType.Flash;
    }

    static SolBrowserProfiles()
    {
        SolSignature = new byte[2] { 0, 191 };
    }
}
