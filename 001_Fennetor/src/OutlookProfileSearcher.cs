/*
 * Finds Outlook data files for the mail-profile search by matching both a .ost/.pst extension and
 * a fixed binary header. The heuristic property gives the base search those same rules, and the
 * private enumeration scans the local Outlook folder directly. Each match becomes a MailProfile
 * tagged as Outlook, with this searcher as its owner.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Fennetor.IO;
using Fennetor.IO.Model;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using Microsoft.Win32;

internal sealed class OutlookProfileSearcher : MailProfileSearcherBase
{
    private readonly List<string> OUTLOOK_EXTENSIONS = new List<string> { ".ost", ".pst" };
    private readonly byte[] OUTLOOK_HEADERS = new byte[] { 0x21, 0x42, 0x44, 0x4E }; // == System.Text.Encoding.UTF8.GetBytes("!BDN");

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // Each read builds a new heuristic, so the header added below never piles up across
            // reads.
            ProfileSearchHeuristic h = new ProfileSearchHeuristic(OUTLOOK_EXTENSIONS, null);
            h.Headers.Add(OUTLOOK_HEADERS);

            return h;
        }
    }

    public override MailClientType GetMailClientType()
    {
        return MailClientType.Outlook;
    }

    protected override string GetDisplayName(FileInfo path, DirectoryInfo fileHint)
    {
        // The hint is ignored, so for example "C:\Mail\work.pst" shows as "work".
        return Path.GetFileNameWithoutExtension(path.FullName);
    }

    private const string MICROSOFT = "Microsoft";
    private const string OUTLOOK = "Outlook";
    private const string OUTLOOK_FINDER_STRING = "Software\\Microsoft\\Office\\{0}.0\\Common\\Open Find\\Microsoft Office Outlook\\Settings\\Create or Open Outlook Data File\\File Name MRU";
    private const string OUTLOOK_FINDER_VALUE = "Value";
    private const string OUTLOOK_REGISTRY_STRING = @"Software\Microsoft\Office\{0}.0\Outlook\Catalog";

    /// <summary>
    /// Runs the folder scan with no hint.
    /// </summary>
    private IEnumerable<MailProfile> GetProfiles()
    {
        return GetProfiles(null);
    }

    private static string GetMsOfficeFolder()
    {//find local folder
     //%LocalAppData%\Microsoft\Outlook
        return Path.Combine(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                                MICROSOFT),
                                OUTLOOK);//static
    }

    /// <summary>
    /// This is a lazy iterator, so the folder is opened only as results are enumerated. It is also
    /// disposed when enumeration ends or stops early.
    /// </summary>
    new private IEnumerable<MailProfile> GetProfiles(string fileHint)
    {
        string folder = IdentityHelper.ReplaceUserName(GetMsOfficeFolder(), ref fileHint);
        if (!string.IsNullOrEmpty(folder))
        {
            using (var policyFolder = DirectoryInfoModel.Create(folder, 0ul, 0ul))
            {
                if (policyFolder != null && policyFolder.Exists)
                {
                    foreach (FileInfo f in policyFolder.GetFiles("*"))
                    {
                        // Each file is disposed after it is checked, whether or not it matched.
                        using (f)
                        {
                            if (IsAnOutlookFile(f))
                            {
                                // fileHint, as ReplaceUserName left it, fills the {0} version slot
                                // of the catalog path.
                                string name = string.Format(System.Globalization.CultureInfo.InvariantCulture, OUTLOOK_REGISTRY_STRING, fileHint, Path.GetFileNameWithoutExtension(f.FullName));
                                yield return new MailProfile(GetMailClientType(), this, f.FullName, name);
                            }
                        }
                    }
                }
            }
        }
    }

    private bool IsAnOutlookFile(FileInfo file)
    {
        // Both tests must pass. List.Contains compares ordinally, so ".PST" in upper case is not
        // matched.
        if (OUTLOOK_EXTENSIONS.Contains(file.Extension) && FileMatchHelper.IsBinaryHeader(file, OUTLOOK_HEADERS))
            return true;
        return false;
    }
}
