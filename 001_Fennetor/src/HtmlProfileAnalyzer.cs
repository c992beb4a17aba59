/*
 * Yields one AIM profile for a base directory, but only when DirFilter accepts its layout.
 * DirFilter needs exactly one top-level .html file. It then checks the *.html subdirectories in
 * order: the first one with a nested *.html directory rejects, and the first one with an .html
 * file accepts. If no subdirectory decides, the directory is rejected.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.Core;
using Fennetor.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

internal sealed class HtmlProfileAnalyzer : MessengerSearcherBase
{
    const string DS_STOR_FILE = ".DS_Store";
    const string PROFILE_NAME = ".html";
    const string HTML_FILE_S = "*.html";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.AIM;
    }

    protected override IEnumerable<ImProfile> EnumerateProfiles2(
        IVolume job,
        DirectoryInfo basedir,
        IList<string> files,
        int expectedProfilesCount,
        IList<IProfile> existingProfiles,
        ITaskLogger options)
    {
        if (!DirFilter(basedir))
            yield break;
        yield return ImProfileFactory.CreateFromDirectory(this, basedir, job, "", "");
    }

    bool DirFilter(DirectoryInfo _DirInfo)
    {
        // Take(2) stops after two names, so zero files count as 0 and five files count as 2; both
        // fail the exactly-one test.
        if (_DirInfo.GetFileNames("*.html").Take(2).Count() != 1)
            return false;
        if (!_DirInfo.GetFileNames("*.html").Any())
            return false;
        foreach (DirectoryInfo subdir in _DirInfo.GetDirectories("*.html"))
        {
            // Each subdirectory is disposed when the loop moves on or returns early.
            using (subdir)
            {
                if (subdir.GetDirectoryNames("*.html").Any())
                    return false;
                if (subdir.GetFileNames("*.html").Any())
                    return true;
            }
        }
        return false;
    }
}
