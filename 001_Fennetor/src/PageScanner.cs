/*
 * Walks a directory tree and runs configured profile search strategies against each directory and
 * its files, handing every batch of results to a caller-supplied sink. ScanPath or ScanDirectory
 * start the walk, and VisitRecursive handles one directory at a time: first per-file and
 * per-directory strategies through ProcessFiles, then each subdirectory that ShouldSkip lets
 * through, and last the folder-level entries through CollectDirectoryItems. A stack of native
 * addresses for the directories on the current path is shared down the recursion so that junctions
 * and reparse links that point back to an ancestor are not followed. Each level returns a
 * VisitResult whose Found flag records any failure, and the flag is ORed upward so that one
 * failure marks every ancestor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Handles;
using Fennetor.IO.Model;
using EvidenceCenter;
using EvidenceCenter.Base;
using Sm;

public class PageScanner : DirectoryWalker
{
    /// <summary>
    /// Receives each batch of entries together with the scanner's context, partition, filters and
    /// profiles. It is called even when the batch is empty.
    /// </summary>
    public delegate void ResultSink(List<ProfileEntry> items, IVolume context, IDisk partition, List<string> filters, List<IProfile> profiles);

    private const int MaxDepth = 255;
    private readonly IReadOnlyCollection<IProfileSearchStrategy> fileSources;
    private readonly IReadOnlyCollection<IProfileSearchStrategy> directorySources;
    private readonly bool useExtendedScan;
    private readonly List<string> filters;
    private readonly List<IProfile> profiles;
    private readonly IVolume context;
    private readonly IDisk partition;
    private readonly TaskStatusAccumulator statusAccumulator;

    /// <summary>
    /// Invoked once per strategy per file, once per directory strategy per directory, and once more
    /// per directory with the combined folder-level entries.
    /// </summary>
    private ResultSink Sink { get; }

    /// <summary>
    /// Receives the full path of each subdirectory that passes ShouldSkip, before its Exists check
    /// and before it is visited.
    /// </summary>
    private Action<string> DirectoryVisited { get; }

    public PageScanner(bool recursive, IReadOnlyCollection<IProfileSearchStrategy> fileSources, IReadOnlyCollection<IProfileSearchStrategy> directorySources, bool useExtendedScan, List<string> filters, List<IProfile> profiles, IVolume context, IDisk partition, ITaskLogger options, bool secondaryFlag, ICancellable analyzer, TaskStatusAccumulator statusAccumulator, ResultSink sink, Action<string> directoryVisited, bool enabled = true)
      : base(recursive, options, secondaryFlag, analyzer, enabled)
    {
        this.fileSources = fileSources;
        this.directorySources = directorySources;
        this.filters = filters;
        this.profiles = profiles;
        this.useExtendedScan = useExtendedScan;
        this.Sink = sink;
        this.DirectoryVisited = directoryVisited;
        this.context = context;
        this.partition = partition;
        this.statusAccumulator = statusAccumulator;
    }

    /// <summary>
    /// Builds a directory model for path, scans it, and disposes the model in the finally block
    /// even if the scan throws. Returns the same value as ScanDirectory.
    /// </summary>
    public bool ScanPath(string path, ref int counter)
    {
        DirectoryInfo directoryInfo = DirectoryInfoModel.Create(path, 0UL, 0UL);
        bool result;
        try
        {
            result = ScanDirectory(directoryInfo, ref counter);
        }
        finally
        {
            if (directoryInfo != null)
                ((IDisposable) directoryInfo).Dispose();
        }
        return result;
    }

    /// <summary>
    /// Returns false for a null directory and true for one that does not exist. Otherwise it
    /// returns true only when no level of the walk reported a failure, because Found set at any
    /// depth propagates up to the root result.
    /// </summary>
    public bool ScanDirectory(DirectoryInfo directory, ref int counter)
    {
        if (directory == null)
            return false;
        if (!directory.Exists)
            return true;
        return !this.VisitRecursive(directory, 0, ref counter, new Stack<ulong>()).Found;
    }

    /// <summary>
    /// Visits directory at the given depth, where the root is 0. Cancellation is checked on entry,
    /// so a cancel request throws out of the whole walk rather than being caught per subdirectory.
    /// Folder-level entries are collected only after all children have been visited, so the sink
    /// receives them in post-order.
    /// </summary>
    private VisitResult VisitRecursive(DirectoryInfo directory, int depth, ref int counter, Stack<ulong> visited)
    {
        cancelProcessor.ProcessCancel();
        if (depth > MaxDepth)
        {
            ((IBasicLogger) this.logger).LogError("stack depth exceeded, limit is 255", new object[1]
            {
                directory.FullName
            });
            return new VisitResult(true, false);
        }
        if (directory == null || !directory.Exists)
            return new VisitResult(true, false);
        if (directory.IsDuplicate == true)
            return new VisitResult(false, false);
        ((IBasicLogger) this.logger).Trace("visiting recursive directory {0}", new object[1]
        {
            directory.FullName
        });
        VisitResult result = this.ProcessFiles(directory, depth);
        bool dependencyIsUnstable = result.Found;
        // A zero native address is neither pushed nor popped, so such directories take no part in
        // loop detection.
        bool pushed = directory.NativeAddress != 0UL;
        if (pushed)
            visited.Push(directory.NativeAddress);
        try
        {
            // Returning here skips both recursion and CollectDirectoryItems for this directory,
            // and the finally block still pops the address.
            if (result.Abort)
                return new VisitResult(dependencyIsUnstable, true);
            if (recursive)
            {
                int childDepth = depth + 1;
                string parentPath = directory.FullName;
                foreach (DirectoryInfo subdirectory in directory.GetDirectories(Sk.a(38501, 16)))
                {
                    try
                    {
                        if (this.ShouldSkip(visited, subdirectory, parentPath))
                            continue;
                        // Only subdirectories found at depths 0, 1 and 2 are counted. For example,
                        // root/a, root/a/b and root/a/b/c each add one, but root/a/b/c/d does not.
                        // The Interlocked call keeps the increment atomic if the same counter is
                        // shared with other threads.
                        if (depth < 3)
                            Interlocked.Increment(ref counter);
                        string str = subdirectory.FullName;
                        this.DirectoryVisited.Invoke(str);
                        try
                        {
                            if (!subdirectory.Exists)
                                continue;
                            result = this.VisitRecursive(subdirectory, childDepth, ref counter, visited);
                            dependencyIsUnstable |= result.Found;
                            if (result.Abort)
                                return new VisitResult(dependencyIsUnstable, true);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            dependencyIsUnstable = true;
                            this.HandleError(str, ex);
                        }
                        catch (Fennetor.IO.IOException ex)
                        {
                            dependencyIsUnstable = true;
                            this.HandleError(str, ex);
                        }
                        catch (CancelRequestedException)
                        {
                            // Cancellation is rethrown so it ends the whole scan instead of being
                            // recorded as a failure of one subdirectory.
                            throw;
                        }
                        catch (Exception ex)
                        {
                            dependencyIsUnstable = true;
                            ((IBasicLogger) this.logger).LogMessage(Sk.a(38528, 16), new object[2]
                            {
                                str,
                                ex
                            });
                        }
                    }
                    finally
                    {
                        // Each subdirectory model is disposed once its visit ends, including when
                        // it was skipped, did not exist, or threw.
                        if (subdirectory != null)
                            ((IDisposable) subdirectory).Dispose();
                    }
                }
            }
        }
        finally
        {
            if (pushed)
                visited.Pop();
        }
        result = this.CollectDirectoryItems(directory, depth);
        dependencyIsUnstable = result.Found | dependencyIsUnstable;
        // Because the flag already includes every child's result, a single deep failure calls
        // FailureOccurred once at each level from the failing directory up to the root.
        if (dependencyIsUnstable)
            this.statusAccumulator.FailureOccurred();
        return new VisitResult(dependencyIsUnstable, result.Abort);
    }

    /// <summary>
    /// Returns true when the child should not be visited. That is the case for a reparse point or
    /// junction whose native address is already on the ancestor stack (a loop), for any other
    /// reparse point, and for a child whose path does not look nested under its parent. If exactly
    /// one of the two paths is virtual, the nesting check is bypassed and the child is visited.
    /// </summary>
    private bool ShouldSkip(Stack<ulong> visited, DirectoryInfo directory, string parentPath)
    {
        string fullName = directory.FullName;
        if ((EnumExtensions.HasFlag(directory.AllocationType, FileAllocationType.Reparse) || EnumExtensions.HasFlag(directory.AllocationType, FileAllocationType.Junction)) && visited.Contains(directory.NativeAddress))
        {
            ((IBasicLogger) this.logger).LogMessage(ProfileHelper.TransformText("", 18), new object[1]
            {
                fullName
            });
            return true;
        }
        if (directory.IsReparsePoint())
        {
            ((IBasicLogger) this.logger).Trace("visiting recursive directory {0}", new object[1]
            {
                fullName
            });
            return true;
        }
        if (Utils.IsPathVirtual(fullName) ^ Utils.IsPathVirtual(parentPath))
            return false;
        // For example, parent "C:\a\b" with child "D:\x" differs in its first character and is
        // skipped. A child path shorter than its parent's path is skipped as well.
        if (parentPath[0] != fullName[0] || parentPath.Length > fullName.Length)
        {
            ((IBasicLogger) this.logger).LogMessage(ProfileHelper.TransformText("", 18), new object[2]
            {
                parentPath,
                fullName
            });
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs every file strategy on each non-duplicate file, but only when file strategies are
    /// configured, and then runs every directory strategy on the directory itself. A failure in one
    /// strategy is logged and flagged, and the remaining strategies and files are still processed.
    /// Abort is always reported as false here.
    /// </summary>
    private VisitResult ProcessFiles(DirectoryInfo directory, int depth)
    {
        if (directory == null)
            return new VisitResult(false, false);
        bool dependencyIsUnstable = false;
        string fullName = directory.FullName;
        if (this.fileSources.Count > 0)
        {
            foreach (FileInfo file in directory.GetFiles(Sk.a(38563, 15)))
            {
                try
                {
                    if (file.IsDuplicate == true)
                        continue;
                    foreach (IProfileSearchStrategy source in this.fileSources)
                    {
                        cancelProcessor.ProcessCancel();
                        try
                        {
                            // ToList runs the enumeration to completion before the strategy's
                            // Status is read on the next line.
                            List<ProfileEntry> list = source.EnumerateFileProfiles(this.context, directory, file, this.filters, depth, this.profiles, this.logger).ToList<ProfileEntry>();
                            dependencyIsUnstable |= IsStopped(((ITaskHolder) source).Status);
                            this.Sink.Invoke(list, this.context, this.partition, this.filters, this.profiles);
                        }
                        catch (Exception ex)
                        {
                            dependencyIsUnstable = true;
                            this.HandleError(fullName, ex);
                        }
                    }
                }
                finally
                {
                    if (file != null)
                        ((IDisposable) file).Dispose();
                }
            }
        }
        foreach (IProfileSearchStrategy source in this.directorySources)
        {
            cancelProcessor.ProcessCancel();
            try
            {
                // The extended-scan setting chooses between the two enumeration methods of each
                // directory strategy.
                IEnumerable<ProfileEntry> items = this.useExtendedScan
                    ? source.EnumerateProfilesInFolder(this.context, directory, this.filters, depth, this.profiles, this.logger)
                    : source.EnumerateProfiles(this.context, directory, this.filters, depth, this.profiles, this.logger);
                List<ProfileEntry> list = items.ToList<ProfileEntry>();
                dependencyIsUnstable |= IsStopped(((ITaskHolder) source).Status);
                this.Sink.Invoke(list, this.context, this.partition, this.filters, this.profiles);
            }
            catch (Exception ex)
            {
                dependencyIsUnstable = true;
                this.HandleError(fullName, ex);
            }
        }
        return new VisitResult(dependencyIsUnstable, false);
    }

    /// <summary>
    /// Access-denied errors are reported as path errors, and all other exceptions are logged
    /// together with the path.
    /// </summary>
    private void HandleError(string path, Exception exception)
    {
        if (exception is UnauthorizedAccessException)
        {
            this.ReportPathError(path);
        }
        else
        {
            ((IBasicLogger) this.logger).LogMessage(Sk.a(38579, 19), new object[2]
            {
                path,
                exception
            });
        }
    }

    /// <summary>
    /// Gathers folder-level entries from both the file and directory strategies into a single sink
    /// call. Unlike ProcessFiles, it does not catch exceptions, so any exception thrown here
    /// propagates out of VisitRecursive to the caller.
    /// </summary>
    private VisitResult CollectDirectoryItems(DirectoryInfo directory, int depth)
    {
        List<ProfileEntry> items = new List<ProfileEntry>();
        foreach (IProfileSearchStrategy source in this.fileSources)
            items.AddRange(source.EnumerateFolderProfiles(this.context, directory, depth));
        foreach (IProfileSearchStrategy source in this.directorySources)
            items.AddRange(source.EnumerateFolderProfiles(this.context, directory, depth));
        this.Sink.Invoke(items, this.context, this.partition, this.filters, this.profiles);
        return new VisitResult(false, false);
    }

    /// <summary>
    /// Treats both Canceled and Failure as stopped, and every other status as not stopped.
    /// </summary>
    public static bool IsStopped(TaskStatus status)
    {
        if (status != TaskStatus.Canceled)
            return status == TaskStatus.Failure;
        return true;
    }

    /// <summary>
    /// Found marks that this directory or one below it had a failure. Abort asks every level above
    /// it to stop visiting further subdirectories.
    /// </summary>
    private class VisitResult
    {
        public readonly bool Found;
        public readonly bool Abort;

        public VisitResult(bool found, bool abort)
        {
            this.Found = found;
            this.Abort = abort;
        }
    }
}
