/*
 * Common base for profile searchers. Derived classes supply folder and file enumeration, while
 * this class holds a numeric Progress value, a cancellable Task and a lazily created status
 * accumulator. EnumerateProfilesInFolder forwards to EnumerateProfiles, and
 * EnumerateFolderProfiles yields nothing unless overridden. DisplayName is derived from Progress,
 * and Status reads the accumulator only after a derived class has created it.
 */
using System.Collections.Generic;

using Fennetor.Core;
using Fennetor.IO;

using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal abstract class ProfileSearchBase : IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo
{
    private int priority;
    private ICancellable context;
    private TaskStatusAccumulator statusAccumulator;

    public abstract IEnumerable<ProfileEntry> EnumerateProfiles(IVolume scanContext, DirectoryInfo folder, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options);

    public abstract IEnumerable<ProfileEntry> EnumerateFileProfiles(IVolume scanContext, DirectoryInfo folder, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options);

    public abstract bool ProfileIsFolder();

    public virtual AnalyzerVersion Version
    {
        get { return AnalyzerVersion.DefaultVersion; }
    }

    public virtual ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get { return null; }
    }

    public virtual IEnumerable<ProfileEntry> EnumerateProfilesInFolder(IVolume scanContext, DirectoryInfo folder, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        return EnumerateProfiles(scanContext, folder, paths, depth, foundProfiles, options);
    }

    public virtual IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume scanContext, DirectoryInfo folder, int depth)
    {
        return CreateProfileIterator(scanContext, folder, depth);
    }

    protected static IEnumerable<ProfileEntry> CreateProfileIterator(IVolume scanContext, DirectoryInfo folder, int depth)
    {
        // An iterator with no items: callers get an empty sequence, and enumerating it does no
        // work.
        yield break;
    }

    public int Progress
    {
        get { return priority; }
        set { priority = value; }
    }

    public ICancellable Task
    {
        get { return context; }
        set { context = value; }
    }

    public string DisplayName
    {
        get
        {
            // Zero or negative Progress yields an empty name; a positive value such as 3 is passed
            // to NumberText.GetProfileName.
            if (Progress <= 0)
            {
                return string.Empty;
            }
            return NumberText.GetProfileName(Progress);
        }
    }

    protected TaskStatusAccumulator GetStatusAccumulator()
    {
        if (statusAccumulator == null)
        {
            statusAccumulator = new TaskStatusAccumulator();
        }
        return statusAccumulator;
    }

    public TaskStatus Status
    {
        // This reads the field without creating it, so it returns default(TaskStatus) until
        // GetStatusAccumulator is first called.
        get { return statusAccumulator?.Status ?? default(TaskStatus); }
    }

    protected ProfileSearchBase()
    {
    }
}
