/*
 * Finds the first file in a directory whose name is all digits and whose SQLite contents match the
 * message table check, then yields one messenger database profile for that directory. The file
 * search feeds a nested predicate object that carries the task logger into each database check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class NumericDatabaseSource : ProfileSearcherBase<ApplicationProfile>
{
    /// <summary>
    /// Runs before any member is used, so the filter always sees the full column list.
    /// </summary>
    static NumericDatabaseSource()
    {
        RequiredColumns = new string[] { TimeColumn, ContentColumn, SenderIdColumn, SessionIdColumn };
    }

    protected override IEnumerable<ApplicationProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // Only the first matching file is taken, so a directory yields at most one profile.
        using (FileInfo database = FindDatabaseFiles(directory, options).FirstOrDefault())
        {
            if (database != null)
            {
                // The cast throws if the volume does not implement IKeyAbstraction.
                yield return new ApplicationProfile(ApplicationType.MessengerDatabase, this, directory.FullName, DisplayName, ((IKeyAbstraction)context).Id, null, false);
            }
        }
    }

    internal static IEnumerable<FileInfo> FindDatabaseFiles(DirectoryInfo directory, ITaskLogger options)
    {
        NumericNameFilter filter = new NumericNameFilter();
        filter.Options = options;
        // Files from the pattern search are kept only where the predicate returns true.
        return CollectionHelper.Filter<FileInfo>(directory.GetFiles(ProfileHelper.TransformText("", 3)), new Predicate<FileInfo>(filter.MatchesNumericName));
    }

    private const string DatabaseExtension = ".db";

    private const string DatabaseSearchPattern = "*.db";

    internal const string MessageColumn = "message";

    internal const string TimeColumn = "time";

    internal const string ContentColumn = "content";

    internal const string SenderIdColumn = "sender_id";

    internal const string SessionIdColumn = "session_id";

    private static readonly string[] RequiredColumns;

    private sealed class NumericNameFilter
    {
        public NumericNameFilter()
        {
        }

        internal bool MatchesNumericName(FileInfo file)
        {
            // The digit test runs first, so only numerically named files are opened. An empty stem
            // also passes, since All is true on an empty sequence.
            return Path.GetFileNameWithoutExtension(file.Name).All(char.IsDigit) ? SqliteDatabase.FileContainsTableMatching(file, NumericDatabaseSource.MessageColumn, NumericDatabaseSource.RequiredColumns, this.Options) : false;
        }

        public ITaskLogger Options;
    }
}
