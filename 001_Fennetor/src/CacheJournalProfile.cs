/*
 * Finds Microsoft Bing history profiles. The search heuristic matches folders and files by one
 * fixed name, and CreateProfile accepts a directory only when its journal files hold at least one
 * CLEAN entry. ReadLines yields its results lazily, so the Any check in CreateProfile stops
 * reading at the first matching line instead of scanning every file.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
#endregion

sealed class CacheJournalProfile : ProfileFinder<ApplicationProfile>
{
    internal const string JournalFolder = "journal";
    #region Constants

    private const string CLEAN = "CLEAN";
    private const string CACHE = "Cache";
    private const string IMAGES = "Images";

    #endregion

    #region Overrides

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            const string dirname = "D{CAD7D4BA-52D4-4C33-A49D-C390080A9D9E}";

            var heuristic = new ProfileSearchHeuristic();

            heuristic.FolderNameHeuristics.Add(new FilenameHeuristic(dirname));
            heuristic.FolderNameHeuristics.Add(new FilenameHeuristic(dirname));
            heuristic.FilenameHeuristics.Add(new FilenameHeuristic(dirname));

            return heuristic;
        }
    }

    protected override ApplicationProfile CreateProfile(IVolume context, DirectoryInfo directory)
    {
        var files = ReadLines(directory);
        
        // A directory with no journal file, or with no CLEAN line that has a second word, gives
        // null, and no profile is created.
        if (!files.Any()) return null;

        return new ApplicationProfile(ApplicationType.MicrosoftBingHistory, this, directory.FullName, base.DisplayName);

    }
    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion() { Major = 7, Minor = 9, Build = 2, Version = 1 };
        }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Yields the second token of each line whose first space-separated token is exactly CLEAN,
    /// compared ordinally and case-sensitively. For example, "CLEAN abc123 42" gives "abc123",
    /// while "clean abc" or a bare "CLEAN" give nothing.
    /// </summary>
    public static IEnumerable<string> ReadLines(DirectoryInfo sourceFolder)
    {
        DirectoryInfo parentDirectory = sourceFolder;
        DirectoryInfo dir = parentDirectory;

        // A null folder gives an empty sequence instead of throwing.
        if (dir == null) yield break;
        foreach (var file in dir.GetFiles(JournalFolder))
        {
            using (file)
            using (var stream = file.CreateByteStream())
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // RemoveEmptyEntries treats a run of spaces as one separator, so "CLEAN   x"
                    // still splits into two words.
                    var words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length < 2) continue;
                    if (!string.Equals(words[0], "CLEAN")) continue;
                    yield return words[1];
                }
            }
        }
    }
    #endregion
}
