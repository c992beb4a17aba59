/*
 * Keeps one view model per task id, built or refreshed from progress reports, plus a map from
 * parent id to its child models. CreateOrUpdate is the entry point: it builds a new model linked
 * to its parent if that parent is already cached, or updates the cached model in place, and
 * reports whether one was created. Models without a parent are the top level returned by
 * GetParentTasks. CreateTaskInfoWithoutCallback turns a model into a dashboard item.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Engine;
using EvidenceCenter.ViewDataProvider.Helpers;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Tasks
{
  public class TasksPanelModelsCache
  {
    private readonly ConcurrentDictionary<int, TaskInfoModel> _tasksMap = new ConcurrentDictionary<int, TaskInfoModel>();
    private readonly ConcurrentDictionary<int, List<TaskInfoModel>> _childTasksMap = new ConcurrentDictionary<int, List<TaskInfoModel>>();
    
    public bool TryGetTaskModel(int id, out TaskInfoModel taskModel)
    {
      return _tasksMap.TryGetValue(id, out taskModel);
    }

    public bool CreateOrUpdate(EcTaskProgress item, object tasksSyncObj, Func<TaskInfoModel, IList<IMenuButtonItemModel>> contextMenus, out TaskInfoModel taskModel)
    {
      // Set only inside the add factory, so the child map is touched for newly created models and
      // never on updates.
      bool isItemCreated = false;
      taskModel = _tasksMap.AddOrUpdate(item.Id,
        itemId =>
        {
          isItemCreated = true;
          return CreateTaskModel(item, tasksSyncObj, contextMenus);
        },
        (itemId, oldTaskModel) =>
        {
          oldTaskModel.Update(item);
          return oldTaskModel;
        });
      if (isItemCreated)
      {
        InsertTaskToChildMap(taskModel);
        return true;
      }

      return false;
    }

    private TaskInfoModel CreateTaskModel(EcTaskProgress item, object tasksSyncObj, Func<TaskInfoModel, IList<IMenuButtonItemModel>> contextMenus)
    {
      // A parent must be cached before its child arrives. Otherwise parentTask stays null and the
      // child is treated as a top-level task.
      TryGetTaskModel(item.ParentTaskId, out var parentTask);

      return new TaskInfoModel(parentTask, item, tasksSyncObj, contextMenus);
    }

    /// <summary>
    /// Only tasks whose parent was found at creation are recorded as children. The shared list is
    /// changed under a lock on the list.
    /// </summary>
    private void InsertTaskToChildMap(TaskInfoModel childTask)
    {
      if (childTask.Parent == null)
      {
        return;
      }
      
      _childTasksMap.AddOrUpdate(
        childTask.ParentTaskId, 
        parentTaskId => new List<TaskInfoModel> { childTask }, 
        (parentTaskId, oldChildTasks) =>
        {
          // The same list instance is kept in the map, so adds for one parent are serialized on
          // it.
          lock (oldChildTasks)
          {
            oldChildTasks.Add(childTask);
          }
          return oldChildTasks;
        });
    }

    public IReadOnlyList<TaskInfoModel> GetParentTasks()
    {
      // Returns a new list, so later cache changes do not show in it.
      return 
        _tasksMap.Values.Where(
          task =>
            task.Parent == null
        ).ToList();
    }

    public void Clear()
    {
      // After clearing, re-reported children whose parents arrive later become top-level tasks.
      _tasksMap.Clear();
      _childTasksMap.Clear();
    }
    
    public ViewDataProvider.Interfaces.Data.Dashboard.InteractiveTaskInfo CreateTaskInfoWithoutCallback(TaskInfoModel taskModel)
    {
      TaskStatus executedTaskStatus = taskModel.TaskStatus;
      // A cancelled pending task stays Cancelled. Any other pending task is reported as Pending.
      if (executedTaskStatus != TaskStatus.Cancelled && taskModel.IsPending)
      {
        executedTaskStatus = TaskStatus.Pending;
      }
      
      return new ViewDataProvider.Interfaces.Data.Dashboard.InteractiveTaskInfo()
      {
        Id = taskModel.Id,
        DiskId = taskModel.DiskId,
        Status = EnumConverterHelper.ConvertTaskStatus(executedTaskStatus),
        Progress = taskModel.LastProgress
      };
    }
  }
}
