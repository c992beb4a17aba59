/*
 * Decides whether a folder holds a profile by trying each search heuristic in turn, yielding a
 * profile built by the subclass's CreateProfile when one matches. EnumerateProfiles2 takes only
 * the first result of the lazy FindProfiles, so the search stops at the first hit. A heuristic
 * filters first on the folder name, then on each file's name and content: a SQLite check, stream
 * validators, or byte headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;

internal abstract class ProfileFinder<T0> : ProfileSearcherBase<T0> where T0 : IProfile
{
    /// <summary>
    /// Builds the profile for the folder itself, never for the file that matched.
    /// </summary>
    protected abstract T0 CreateProfile(IVolume context, DirectoryInfo folder);

    protected sealed override IEnumerable<T0> EnumerateProfiles2( IVolume context, DirectoryInfo folder, IList<string> names, int depth, IList
		<IProfile> profiles, ITaskLogger options)
    {
        // FirstOrDefault halts the lazy search after its first yield, so later heuristics and
        // files are never examined; with no match it returns default, which the null check drops.
        T0 profile = FindProfiles(context, folder, options).FirstOrDefault();
        if (profile != null)
        {
            yield return profile;
        }
    }

    private IEnumerable<T0> FindProfiles(IVolume context, DirectoryInfo folder, ITaskLogger options)
    {

		string folderName = folder.Name;
        foreach (ProfileSearchHeuristic heuristic in ProfileSearchHeuristic.ToHeuristicsList())
	    {
		    IList<FilenameHeuristic> folderNameHeuristics = heuristic.FolderNameHeuristics;
		    // An empty folder-name list lets any folder pass; otherwise at least one pattern must
		    // match or the heuristic is skipped.
		    if (folderNameHeuristics.Count > 0 && !folderNameHeuristics.Any(delegate(FilenameHeuristic t)
		    {
			    return ProfileSearchBase2<T0>.MatchesFilename(t, folderName, this);
		    }))
		    {
                continue;
		    }

            IList<FilenameHeuristic> filenameHeuristics = heuristic.FilenameHeuristics;
            bool hasFilenames = filenameHeuristics.Count > 0;
            bool isSqlite = heuristic.IsSqlite;
            IList<byte[]> headers = heuristic.Headers;
            bool hasHeaders = headers.Count > 0;
            bool hasValidators = heuristic.Validators.Count > 0;

            // A heuristic with no file criteria, for example one holding only folder-name
            // patterns, accepts the folder without reading any file.
            if (!(hasFilenames | isSqlite | hasValidators | hasHeaders))
            {
                yield return CreateProfile(context, folder);
            }
            else
            {
                IEnumerable<FileInfo> files = folder.GetFiles(ProfileHelper.TransformText("", 3));
                foreach (FileInfo file in CollectionHelper.Filter(files, delegate(FileInfo candidate)
                {
                    if (hasFilenames && !filenameHeuristics.Any(delegate(FilenameHeuristic t)
                    {
                        return ProfileSearchBase2<T0>.MatchesFilename(t, candidate.Name, this);
                    }))
                    {
                        return false;
                    }
                    // For SQLite heuristics the database check decides alone and validators and
                    // headers are not consulted; a file that fails to open as a database is
                    // rejected.
                    if (isSqlite)
                    {
                        using (SqliteDatabase database = SqliteDatabase.OpenFileWithOptions(candidate, options))
                        {
                            return database != null && heuristic.DbHeuristics.Any(delegate(SQLiteFileHeuristic t)
                            {
                                return ProfileSearchBase2<T0>.MatchesSqliteFile(t, database);
                            });
                        }
                    }
                    if (!hasValidators && !hasHeaders)
                    {
                        return true;
                    }
                    using (FileStream stream = candidate.OpenRead())
                    {
                        if (stream == null)
                        {
                            return false;
                        }
                        // When both validators and headers are present, only the validators are
                        // checked.
                        if (hasValidators)
                        {
                            return heuristic.Validators.Any(delegate(Func<System.IO.Stream, bool> validator)
                            {
                                return validator(stream);
                            });
                        }
                        return headers.Any(delegate(byte[] header)
                        {
                            return ProfileSearchBase2<T0>.MatchesHeader(header, stream);
                        });
                    }
                }))
                {
                    using (file)
                    {
                        // Every matching file yields a profile for the same folder.
                        yield return CreateProfile(context, folder);
                    }
                }
            }
	    }
        yield break;
    }
}
