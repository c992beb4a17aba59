/*
 * Recognizes one kind of database file and produces a profile for it, tagged IM_MESSENGER_VK. A
 * file qualifies only when its name ends in ".db", it contains both the statuses and users tables,
 * and its base name is made only of digits and hyphens. For a match, a single profile with empty
 * string fields is yielded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class StatusDbAnalyzer : MessengerSearcherAltBase {
    private const string DbExtension = ".db";
    internal const string StatusesTableName = "statuses";
    internal const string UsersTableName = "users";

    public override AnalyzerVersion Version => new AnalyzerVersion {Major = 9, Minor = 16, Build = 1, Version = 1};

    public override MessengerType GetMessengerType() {
        return MessengerType.IM_MESSENGER_VK;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume analyzerParams, DirectoryInfo dir,
        FileInfo fileInfo, IList<string> appPlatform, int i, IList<IProfile> profiles, ITaskLogger context) {
        // The name test runs first, so only ".db" files get the table probe. For example,
        // "12345-67.db" passes the last test and "chat.db" fails it. A bare ".db" has an empty
        // base name, and All returns true for it.
        if (NameMatcher.EndsWith(fileInfo.Name, DbExtension) &&
            SqliteDatabase.FileContainsAllTables(fileInfo, new[] {StatusesTableName, UsersTableName}, context) &&
            Path.GetFileNameWithoutExtension(fileInfo.FullName)
                .All(value => char.IsDigit(value) || value == '-'))
            yield return ImProfileFactory.CreateFromFile(this, fileInfo, analyzerParams, string.Empty, string.Empty,
                string.Empty, string.Empty);
    }
}
