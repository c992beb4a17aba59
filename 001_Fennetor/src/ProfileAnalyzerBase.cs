/*
 * An abstract base for profile analyzers. It connects the host's profile hooks to overridable
 * start and finish callbacks, and raises update events. It also counts per-item success and
 * failure in StatusAccumulator and walks directory trees using relative path segments. The
 * ProcessItems overloads all end in one loop that runs each item under a logged exception guard,
 * checks for cancellation and then reports an integer percentage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Model;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.DataModel.Options;

internal abstract class ProfileAnalyzerBase : AnalysisTaskBase, IProfileOperation, IProfileHistory, ITaskHolder, ILoggingHost, IProgressHolder, IProfileFilter, IProfileTypeInfo, IProfileVersioned, IProgressSink
{
    /// <summary>
    /// Reads and writes go straight to base.Logger, so code that sees either declaration shares one
    /// logger instance.
    /// </summary>
    public new ITaskLogger Logger { get => base.Logger; set => base.Logger = value; }

    public event UpdateHandler Updated;

    private int progress;

    private bool _cancelProcess;
    public new bool CancelProcess { protected get => _cancelProcess; set => _cancelProcess = value; }

    internal const string ParentMarker = "..";
    internal const string CurrentMarker = ".";

    public abstract string Name { get; }
    public abstract bool ProfileIsFolder();

    protected ProfileAnalyzerBase() { }

    public void FireUpdate(IProfile profile) { Updated?.Invoke(profile); }

    public void AddUpdated(UpdateHandler handler) { Updated += handler; }

    public void RemoveUpdated(UpdateHandler handler) { Updated -= handler; }

    public string DisplayName => Name;

    public abstract ProfileSearchHeuristic ProfileSearchHeuristic { get; }

    public void Apply(IProfile profile) { FireUpdate(profile); }

    public void SetEnabled(bool isEnabled) { CancelProcess = isEnabled; }

    /// <summary>
    /// Execute and Rollback do nothing but forward to the virtual start and finish hooks, so
    /// subclasses override those hooks rather than these methods.
    /// </summary>
    public void Execute(IProfile profile, ITaskLogger logger) { OnProfileStarted(profile, logger); }

    public void Rollback(IProfile profile, ITaskLogger logger) { OnProfileFinished(profile, logger); }

    public int Progress
    {
        get { return progress; }
        set { progress = value; }
    }

    public virtual void OnProfileStarted(IProfile profile, ITaskLogger options) { }

    public virtual void OnProfileFinished(IProfile profile, ITaskLogger options) { }

    public virtual AnalyzerVersion Version { get { return AnalyzerVersion.DefaultVersion; } }

    /// <summary>
    /// Null profiles and encrypted profiles are not counted. Any history status other than the
    /// three handled below leaves both counters unchanged.
    /// </summary>
    public void ReportProfileStatus(IProfile profile)
    {
        if (profile == null)
            return;

        if (profile.EncryptedDataStatus == SortKind.Encrypted)
            return;

        switch (profile.HistoryStatus)
        {
            case ProfileHistoryStatus.Found:
                StatusAccumulator.SuccessItem();
                break;

            // An Updated profile counts once as a success and once as a failure.
            case ProfileHistoryStatus.Updated:
                StatusAccumulator.SuccessItem();
                StatusAccumulator.FailureOccurred();
                break;

            case ProfileHistoryStatus.Invalid:
                StatusAccumulator.FailureOccurred();
                break;
        }
    }

    /// <summary>
    /// The method walks every segment except the last, following only the first existing match at
    /// each step. It then yields every existing match of the last segment. For example, with path
    /// {"..", "Data"} it moves to the parent and yields its matches for "Data". The caller's folder
    /// is never disposed; only directories obtained here are.
    /// </summary>
    internal static IEnumerable<DirectoryInfo> EnumeratePathDirectories(DirectoryInfo folder, string[] path)
    {
        if (!path.Any())
            yield break;

        if (folder == null || !folder.Exists)
            yield break;

        var current = folder;
        if (path.Length > 1)
        {
            for (int i = 0; i < path.Length - 1; i++)
            {
                var next = GetExistingRelativeDirectories(current, path[i]).FirstOrDefault();
                // At i == 0, current is still the caller's folder, so it is skipped. Later
                // intermediates were created here and are released once the next step has been
                // resolved.
                if (i != 0)
                    current.Dispose();

                if (next == null)
                    yield break;

                current = next;
            }
        }

        foreach (var directory in GetExistingRelativeDirectories(current, path.Last()))
            yield return directory;

        if (path.Length > 1)
            current.Dispose();
    }

    private static IEnumerable<DirectoryInfo> GetRelativeDirectories(DirectoryInfo folder, string name)
    {
        if (NameMatcher.Matches("..", name))
        {
            yield return folder.Parent;
        }
        else if (NameMatcher.Matches(".", name))
        {
            // Re-fetching the folder through its parent returns a separate instance. This means a
            // caller that disposes the previous step's directory does not dispose this result. A
            // folder with no parent is rebuilt from its path and addresses instead.
            using (var parent = folder.Parent)
            {
                if (parent != null)
                    yield return parent.GetDirectories(folder.Name).FirstOrDefault();
                else
                    yield return DirectoryInfoModel.Create(folder.FullName, folder.NativeAddress, folder.NativeParentAddress);
            }
        }
        else
        {
            foreach (var directory in folder.GetDirectories(name))
                yield return directory;
        }
    }

    private static IEnumerable<DirectoryInfo> GetExistingRelativeDirectories(DirectoryInfo folder, string name)
    {
        // A ".." step at a root yields a null parent, and the "." lookup can yield null. Both are
        // dropped here.
        return GetRelativeDirectories(folder, name).Where(directory => directory != null);
    }

    /// <summary>
    /// The method climbs at most depth levels, comparing each parent's name to name with
    /// case-sensitive string.Equals. For /a/b/c, depth 2 and name "a": the first level sees b, and
    /// the second sees a. It sets child to b and returns a. With depth 1 it returns null.
    /// </summary>
    internal static DirectoryInfo FindAncestorDirectory(DirectoryInfo folder, int depth, string name, out DirectoryInfo child)
    {
        child = null;
        bool ownsFolder = false;
        for (int level = depth; level > 0; level--)
        {
            if (folder == null)
                return null;

            var parent = folder.Parent;
            var parentName = parent != null ? parent.Name : null;
            if (!string.IsNullOrEmpty(parentName) && name.Equals(parentName))
            {
                child = folder;
                return parent;
            }

            // The original folder belongs to the caller, so only ancestors fetched inside the loop
            // are disposed.
            if (ownsFolder)
                folder.Dispose();

            folder = parent;
            ownsFolder = true;
        }

        return null;
    }

    protected static FileInfo GetNewestFile(IEnumerable<FileInfo> files)
    {
        return SelectFileBy(files, (file1, file2) => file1.LastWriteTimeUtc.CompareTo(file2.LastWriteTimeUtc));
    }

    protected static FileInfo GetLargestFile(IEnumerable<FileInfo> files)
    {
        return SelectFileBy(files, (file1, file2) => file1.Length.CompareTo(file2.Length));
    }

    /// <summary>
    /// The item that ranks highest under comparer is chosen by CollectionHelper.MaxOrDefault.
    /// </summary>
    protected static FileInfo SelectFileBy(IEnumerable<FileInfo> files, Comparison<FileInfo> comparer)
    {
        return CollectionHelper.MaxOrDefault(files, comparer);
    }

    protected static IEnumerable<DirectoryInfo> GetDirectoriesMatching(DirectoryInfo folder, params string[] path)
    {
        return RelativePipeline<DirectoryInfo>(folder.GetDirectories, path);
    }

    protected static IEnumerable<FileInfo> GetFilesMatching(DirectoryInfo folder, params string[] path)
    {
        return RelativePipeline<FileInfo>(folder.GetFiles, path);
    }

    /// <summary>
    /// Each pattern is passed to selector and the results are concatenated lazily, so overlapping
    /// patterns can yield the same entry twice. An explicit null path returns null, not an empty
    /// sequence.
    /// </summary>
    private static IEnumerable<T> RelativePipeline<T>(Func<string, IEnumerable<T>> selector, params string[] path) where T : FileSystemInfo
    {
        if (path == null) return null;
        return path.SelectMany(selector);
    }

    protected void ProcessItems<T>(IReadOnlyCollection<T> data, Func<T, bool> filter, string progressFormat, Action<T> failureAction = null)
    {
        ProcessItems(data, data.Count, filter, progressFormat, failureAction);
    }

    protected void ProcessItems<T>(IEnumerable<T> data, int count, Func<T, bool> filter, string progressFormat, Action<T> failureAction = null)
    {
        // This local shadows the progress field, so the Progress property is not updated by this
        // loop.
        int progress = 0;
        foreach (T item in data)
        {
            // If filter returns false, nothing is counted. If it throws, the exception is logged,
            // a failure is recorded and failureAction runs for that item.
            ExceptionHelper.SafeLoggedHandler((IBasicLogger)base.Logger, () =>
            {
                if (filter(item))
                    StatusAccumulator.SuccessItem();
            }, () =>
            {
                StatusAccumulator.FailureOccurred();
                failureAction?.Invoke(item);
            }, (Func<Exception, string>)null);

            base.CancelProcess();
            // Integer percentage after the increment. With count 3 the reports are 33, 66 and 100.
            FireProgress(progressFormat, 100 * ++progress / count);
        }
    }

    protected void ProcessGroups<TKey, TElement>(ILookup<TKey, TElement> data, Func<IGrouping<TKey, TElement>, bool> filter, string progressFormat, Action<IGrouping<TKey, TElement>> failureAction = null)
    {
        // A lookup's Count is its number of groups, so progress advances once per key.
        ProcessItems(data, data.Count, filter, progressFormat, failureAction);
    }

    protected void ProcessItems<T>(IEnumerable<T> data, Func<T, bool> filter, string progressFormat, Action<T> failureAction = null)
    {
        // Copying to a list supplies the count the percentage needs and enumerates the source only
        // once.
        ProcessItems(data.ToList(), filter, progressFormat, failureAction);
    }

    protected void ProcessItems<T>(IReadOnlyCollection<T> data, Action<T> successAction, string progressFormat, Action<T> failureAction = null)
    {
        ProcessItems(data, data.Count, successAction, progressFormat, failureAction);
    }

    protected void ProcessItems<T>(IEnumerable<T> data, int count, Action<T> successAction, string progressFormat, Action<T> failureAction = null)
    {
        // Wrapping the action to return true makes every item that does not throw count as a
        // success.
        ProcessItems(data, count, (item) =>
        {
            successAction(item);
            return true;
        }, progressFormat, failureAction);
    }

    protected void ProcessItems<T>(IEnumerable<T> data, Action<T> successAction, string progressFormat, Action<T> failureAction = null)
    {
        ProcessItems(data.ToList(), successAction, progressFormat, failureAction);
    }
}
