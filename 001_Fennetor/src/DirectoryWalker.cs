/*
 * Walks a directory tree to a fixed depth and keeps a running count of subdirectories in a total
 * passed by reference. It reports progress through a delegate and checks for cancellation before
 * each child, and it logs directories it cannot read, then skips them. CountDirectories runs the
 * walk with a no-op callback. The public VisitDirectory supplies the listing function and disposes
 * every listed subdirectory when the walk ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;

public class DirectoryWalker
{
  /// <summary>
  /// A walk that starts at depth 0 passes levels 0, 1 and 2 to the callback and lists them. Level-3
  /// children are still added to the total when level 2 is listed, but the depth check stops them
  /// before they are visited.
  /// </summary>
  protected const int MaxDepth = 3;
  /// <summary>
  /// When false, ReportPathError sends its message to Trace instead of LogMessage.
  /// </summary>
  private readonly bool logging;
  protected readonly bool recursive;
  protected readonly ITaskLogger logger;
  protected readonly bool includeChildren;
  protected readonly ICancellable cancelProcessor;
  public DirectoryWalker(bool recursive, ITaskLogger logger, bool includeChildren, ICancellable cancelProcessor, bool logging=true)
  {
    this.logging = logging;
    this.recursive = recursive;
    this.logger = logger;
    this.includeChildren = includeChildren;
    this.cancelProcessor = cancelProcessor;
  }

  public void CountDirectories(Fennetor.IO.DirectoryInfo directory, Action<int> progressDelegate, 
    ref int overallTotalWork)
  {
    // The total is added to the caller's value and is never reset, so several roots can share one
    // count.
    CountDirectories(directory, progressDelegate, 0, ref overallTotalWork);
  }

  private void CountDirectories(Fennetor.IO.DirectoryInfo directory,
    Action<int> progressDelegate, int depthLevel, ref int overallTotalWork)
  {
    // In non-recursive mode the start directory counts as one unit of work and is never listed.
    if (!recursive)
    {
      overallTotalWork++;
      return;
    }

    if (null == directory)
    {
      return;
    }

    VisitDirectory(directory, d => { }, progressDelegate, depthLevel, ref overallTotalWork);
  }

  public void VisitDirectory(Fennetor.IO.DirectoryInfo directory, Action<Fennetor.IO.DirectoryInfo> foundDirectory,
    Action<int> progressDelegate, int depthLevel, ref int overallTotalWork)
  {
    // Each list is added here before GetDirectories fills it, so the finally block disposes every
    // subdirectory fetched at any depth, even if the walk throws. The start directory is not in
    // these lists and stays with the caller.
    var children = new List<IReadOnlyList<Fennetor.IO.DirectoryInfo>>();
    try
    {
      VisitDirectory(directory, foundDirectory, 
        d =>
        {
          var list = new List<Fennetor.IO.DirectoryInfo>();
          children.Add(list);
          list.AddRange(d.GetDirectories());
          return list;
        }, progressDelegate, depthLevel, ref overallTotalWork);
    }
    finally
    {
      if (null != children)
      {
        foreach (var child in children.SelectMany(list => list))
        {
          using (child)
          {
          }
        }
      }
    }
  }

  private void VisitDirectory(Fennetor.IO.DirectoryInfo directory, Action<Fennetor.IO.DirectoryInfo> foundDirectory,
    Func<Fennetor.IO.DirectoryInfo, IReadOnlyList<Fennetor.IO.DirectoryInfo>> dir, Action<int> progressDelegate, 
    int depthLevel, ref int overallTotalWork)
  {
    if (includeChildren)
    {
      ((Fennetor.Core.Logging.IBasicLogger)logger).LogMessage("Directory search depth level reached, do not scan subdirectory '{0}' anymore.", directory.FullName);
    }

    if (depthLevel >= MaxDepth)
    {
      return;
    }

    IReadOnlyList<Fennetor.IO.DirectoryInfo> levelDirs = null;
    try
    {
      foundDirectory(directory);
      levelDirs = dir(directory);
      // The total grows by the number of children at every listed level.
      overallTotalWork += levelDirs.Count;
    }
    catch (Fennetor.IO.IOException )
    {
      ((Fennetor.Core.Logging.IBasicLogger)logger).LogMessage(SR.DirectoryCantBeScanned(), directory.FullName);
      return;
    }
    catch (System.UnauthorizedAccessException)
    {
      ReportPathError(directory.FullName);
      return;
    }       
    catch (System.Threading.ThreadAbortException)
    {}
    catch (Exception e)
    {
      ((Fennetor.Core.Logging.IBasicLogger)logger).LogMessage(SR.DirectoryCantBeScanned(), directory.FullName, e);
      return;
    }
    // Children are visited one level deeper. A failure in one child is logged and the loop moves
    // on to its siblings.
    depthLevel++;
    foreach (var d in levelDirs)
    {
      cancelProcessor.ProcessCancel();
      if (null == d)
      {
        continue;
      }

      try
      {
        if (d.Exists)
        {
          VisitDirectory(d, foundDirectory, dir, progressDelegate, depthLevel, ref overallTotalWork);

          // Progress is reported after each child's whole subtree has been counted.
          progressDelegate(overallTotalWork);
        }
      }
      catch (System.UnauthorizedAccessException)
      {
        ReportPathError(d.FullName);
      }
      catch (Fennetor.IO.IOException )
      {
        ((Fennetor.Core.Logging.IBasicLogger)logger).LogMessage(SR.DirectoryCantBeScanned(), d.FullName);
      }
      catch (CancelRequestedException)
      {                     
        // This is rethrown so that cancellation ends the whole walk instead of being logged by the
        // general handler below.
        throw;
      }
      catch (System.Threading.ThreadAbortException)
      {}
      catch (Exception e)
      {
        ((Fennetor.Core.Logging.IBasicLogger)logger).LogMessage(SR.DirectoryCantBeScanned(), d.FullName, e);
      }
    }
  }

  protected void ReportPathError(string fileName)
  {
    if (logging)
    {
      ((Fennetor.Core.Logging.IBasicLogger)logger).LogMessage(SR.DirectoryCantBeScanned(), fileName);
      return;
    }
    ((Fennetor.Core.Logging.IBasicLogger)logger).Trace(SR.DirectoryCantBeScanned(), fileName);
  }
}
