/*
 * Recognizes a Tumblr database by its exact file name and by the presence of the user_blogs table.
 * For a match, a single profile with empty string fields is yielded, tagged IM_MESSENGER_TUMBLR.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class TumblrBlogAnalyzer : MessengerSearcherAltBase {
    internal const string DatabaseFileName = "Tumblr.sqlite";
    internal const string BlogsTableName = "user_blogs";

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume analyzerParams, DirectoryInfo dir,
        FileInfo fileInfo, IList<string> appPlatform, int i, IList<IProfile> profiles, ITaskLogger context) {
        // Because && short-circuits, the table probe runs only for files whose name matches
        // Tumblr.sqlite. Any other file, or one without user_blogs, yields nothing.
        if (NameMatcher.AreEqual(fileInfo.Name, DatabaseFileName) && SqliteDatabase.FileContainsTable(fileInfo, BlogsTableName, context))
            yield return ImProfileFactory.CreateFromFile(this, fileInfo, analyzerParams, string.Empty, string.Empty,
                string.Empty, string.Empty);
    }

    public override MessengerType GetMessengerType() {
        return MessengerType.IM_MESSENGER_TUMBLR;
    }

    public override AnalyzerVersion Version => new AnalyzerVersion {Major = 22, Minor = 4};
}
