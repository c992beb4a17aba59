using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EvidenceCenter.Base.Analyzers
{
    /// <summary>
    /// What a file must look like to be a profile: its name, its folder's name, SQLite tables,
    /// leading bytes or stream checks. An empty list sets no condition.
    /// </summary>
    public class ProfileSearchHeuristic
    {
        public ProfileSearchHeuristic()
        {
        }

        public ProfileSearchHeuristic(string fileName, SQLiteFileHeuristic database)
        {
            FilenameHeuristics.Add(new FilenameHeuristic(fileName));
            if (database != null)
            {
                DbHeuristics.Add(database);
            }
        }

        /// <summary>
        /// The file name must equal <paramref name="fileName"/>.
        /// </summary>
        public ProfileSearchHeuristic(string fileName)
            : this(fileName, null)
        {
        }

        /// <summary>
        /// The file name must end with one of <paramref name="fileNameEnds"/> (extensions, say).
        /// </summary>
        public ProfileSearchHeuristic(IEnumerable<string> fileNameEnds, SQLiteFileHeuristic database)
        {
            foreach (string end in fileNameEnds)
            {
                FilenameHeuristics.Add(new FilenameHeuristic(null, end));
            }
            if (database != null)
            {
                DbHeuristics.Add(database);
            }
        }

        public IList<FilenameHeuristic> FilenameHeuristics { get; } = new List<FilenameHeuristic>();

        public IList<FilenameHeuristic> FolderNameHeuristics { get; } = new List<FilenameHeuristic>();

        public IList<SQLiteFileHeuristic> DbHeuristics { get; } = new List<SQLiteFileHeuristic>();

        public IList<byte[]> Headers { get; } = new List<byte[]>();

        public IList<Func<Stream, bool>> Validators { get; } = new List<Func<Stream, bool>>();

        /// <summary>
        /// A file is opened as an SQLite database only when database checks are set.
        /// </summary>
        public bool IsSqlite
        {
            get { return DbHeuristics.Count > 0; }
        }

        /// <summary>
        /// The heuristics to try in turn; a single heuristic is a list of itself.
        /// </summary>
        public virtual IList<ProfileSearchHeuristic> ToHeuristicsList()
        {
            return new List<ProfileSearchHeuristic> { this };
        }

        public static ProfileSearchHeuristic CreateFilenameBased(string fileName)
        {
            return new ProfileSearchHeuristic(fileName, null);
        }

        public static ProfileSearchHeuristic CreateFilenameListBased(IList<string> fileNames)
        {
            ProfileSearchHeuristic heuristic = new ProfileSearchHeuristic();
            foreach (string fileName in fileNames)
            {
                heuristic.FilenameHeuristics.Add(new FilenameHeuristic(fileName));
            }
            return heuristic;
        }

        public static ProfileSearchHeuristic CreateSqliteFilenameBased(string fileName, SQLiteFileHeuristic database)
        {
            return new ProfileSearchHeuristic(fileName, database);
        }

        /// <summary>
        /// A SQLite database whose name starts with <paramref name="prefix"/> and ends with
        /// <paramref name="tail"/>.
        /// </summary>
        public static ProfileSearchHeuristic CreateSqliteFilenameBased(string prefix, string tail, SQLiteFileHeuristic database)
        {
            ProfileSearchHeuristic heuristic = new ProfileSearchHeuristic();
            heuristic.FilenameHeuristics.Add(new FilenameHeuristic(prefix, tail));
            if (database != null)
            {
                heuristic.DbHeuristics.Add(database);
            }
            return heuristic;
        }
    }

    /// <summary>
    /// Several heuristics of which the first that matches decides.
    /// </summary>
    public class MultiCriteriaProfileSearchHeuristic : ProfileSearchHeuristic
    {
        private readonly IList<ProfileSearchHeuristic> heuristics;

        private MultiCriteriaProfileSearchHeuristic(IEnumerable<ProfileSearchHeuristic> heuristics)
        {
            this.heuristics = heuristics.SelectMany(heuristic => heuristic.ToHeuristicsList()).ToList();
        }

        public static ProfileSearchHeuristic Create(IEnumerable<ProfileSearchHeuristic> heuristics)
        {
            return new MultiCriteriaProfileSearchHeuristic(heuristics);
        }

        public override IList<ProfileSearchHeuristic> ToHeuristicsList()
        {
            return heuristics;
        }
    }
}
