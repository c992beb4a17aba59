using System.Collections.Generic;

using Fennetor.Core;
using Fennetor.IO;

using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal abstract class ProfileSearchBase : IProfileSource, IArtifactParser, ILogReporter, IProfileSearcher, IProfileTypeInfo
{
    private int priority;
    private AnalyzerContext context;
    private TaskStatusAccumulator statusAccumulator;

    public abstract IEnumerable<ProfileItem> EnumerateProfiles(ScanContext scanContext, DirectoryInfo folder, IList<string> paths, int depth, IList<IProfile> foundProfiles, ScanOptions2 options);

    public abstract IEnumerable<ProfileItem> EnumerateFileProfiles(ScanContext scanContext, DirectoryInfo folder, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ScanOptions2 options);

    public abstract bool ProfileIsFolder();

    public virtual AnalyzerVersion Version
    {
        get { return AnalyzerVersion.DefaultVersion; }
    }

    public virtual ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get { return null; }
    }

    public virtual IEnumerable<ProfileItem> EnumerateProfilesInFolder(ScanContext scanContext, DirectoryInfo folder, IList<string> paths, int depth, IList<IProfile> foundProfiles, ScanOptions2 options)
    {
        return EnumerateProfiles(scanContext, folder, paths, depth, foundProfiles, options);
    }

    public virtual IEnumerable<ProfileItem> EnumerateFolderProfiles(ScanContext scanContext, DirectoryInfo folder, int depth)
    {
        return CreateProfileIterator(scanContext, folder, depth);
    }

    protected static IEnumerable<ProfileItem> CreateProfileIterator(ScanContext scanContext, DirectoryInfo folder, int depth)
    {
        yield break;
    }

    public int GetPriority()
    {
        return priority;
    }

    public void SetPriority(int value)
    {
        priority = value;
    }

    public AnalyzerContext GetContext()
    {
        return context;
    }

    public void SetContext(AnalyzerContext value)
    {
        context = value;
    }

    public string DisplayName
    {
        get
        {
            if (GetPriority() <= 0)
            {
                return string.Empty;
            }
            return NumberText.l(GetPriority());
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

    public TaskStatus GetStatus()
    {
        return statusAccumulator?.Status ?? default(TaskStatus);
    }

    protected ProfileSearchBase()
    {
    }
}
