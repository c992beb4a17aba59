/*
 * Orders task models for a sortable task list by one chosen column. Descending order is done by
 * swapping the two arguments before comparing. Start-time sorting puts tasks whose start time
 * TimeFormatHelper.IsDefault flags after started tasks, except when a cancelled task has such a
 * time.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Time;

namespace EvidenceCenter.ViewDataProvider.Tasks
{
  public class TasksModelComparer : IComparer<TaskInfoModel>
  {
    private readonly bool _isAscending;
    private readonly TaskSortColumn _sortColumn;

    public TasksModelComparer(TaskSortColumn sortColumn, bool isAscending)
    {
      _sortColumn = sortColumn;
      _isAscending = isAscending;
    }

    public int Compare(TaskInfoModel left, TaskInfoModel right)
    {
      // A null on either side compares as equal, so nulls get no defined place in the order.
      if (left == null)
        return 0;

      if (right == null)
        return 0;

      // Swapping flips the sign of every column comparison below, including where tasks without a
      // start time end up.
      if (!_isAscending)
      {
        (left, right) = (right, left);
      }

      switch (_sortColumn)
      {
        case TaskSortColumn.Name:
          return string.Compare(left.TaskName, right.TaskName, StringComparison.InvariantCultureIgnoreCase);
        case TaskSortColumn.Progress:
          return left.LastProgress.CompareTo(right.LastProgress);
        case TaskSortColumn.Status:
          return string.Compare(left.LastOperation, right.LastOperation, StringComparison.InvariantCultureIgnoreCase);
        case TaskSortColumn.StartTime:
          var left2 = left;
          var right2 = right;
          // The flag is true if either task is cancelled with a default start time.
          return CompareStartDates(
            left2.StartTime, 
            right2.StartTime, 
            (left2.TaskStatus == TaskStatus.Cancelled && TimeFormatHelper.IsDefault(left2.StartTime)) ||
            (right2.TaskStatus == TaskStatus.Cancelled && TimeFormatHelper.IsDefault(right2.StartTime)));
        case TaskSortColumn.ElapsedTime:
          return left.ElapsedMilliseconds.CompareTo(right.ElapsedMilliseconds);
        default:
          return 0;
      }
    }

    /// <summary>
    /// An unset left with a set right returns 1, and a set left with an unset right returns -1, so
    /// unset times sort last. When the flag is true, the raw dates are compared instead.
    /// </summary>
    private static int CompareStartDates(DateTime left, DateTime right, bool isAnyTaskCancelledBeforeStart)
    {
      if (isAnyTaskCancelledBeforeStart)
        return left.CompareTo(right);

      if (TimeFormatHelper.IsDefault(left))
        return TimeFormatHelper.IsDefault(right) ? 0 : 1;

      if (TimeFormatHelper.IsDefault(right))
        return -1;

      return left.CompareTo(right);
    }
  }
}
