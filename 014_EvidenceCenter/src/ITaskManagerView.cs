/*
 * Filters a task manager view by task state. Each state is one bit of a byte, so filters combine
 * with bitwise OR.
 */
using System;

[Flags]
public enum TaskManagerViewFilter : byte
{
  CompletedSuccessfuly = 1 << 0,
  WithErrors = 1 << 1,
  Failed = 1 << 2,
  Cancelled = 1 << 3,
  Schedulled = 1 << 4,
  Running = 1 << 5,
  Pending = 1 << 6,

  /// <summary>
  /// Combines WithErrors and Failed: 2 | 4 gives 6.
  /// </summary>
  TasksWithErrors = WithErrors | Failed,
  /// <summary>
  /// All seven state bits, 1 through 64 added together, giving 127; the byte's top bit is never
  /// used.
  /// </summary>
  All = CompletedSuccessfuly | WithErrors | Failed | Cancelled | Schedulled | Running | Pending,
}

public interface ITaskManagerView : IMessageHandlingView
{
  void SetFilter(TaskManagerViewFilter filter);
  void LoadCaseLogs();
  void BeforeAppClose();
}
