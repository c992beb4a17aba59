/*
 * Contracts for analysis tasks: a stored task record with status and timing, a runnable and
 * cancellable task that can hold child tasks, a recurring variant, progress and update
 * subscriptions, annotation, and a task logger that raises MessageWritten. Notices that a task
 * started or completed are registered through explicit add_ and remove_ methods, not C# events.
 * Each small sealed class at the end holds one internal string field marked NonSerialized.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

public interface ITaskRecord
{
	int Id { get; }

	int ProcessId { get; }

	string Name { get; }

	string Description { get; }

	ThreadPriority Priority { get; }

	string Owner { get; }

	DateTime CreatedAt { get; }

	long Size { get; }

	string Arguments { get; }

	int RetryCount { get; }

	TaskStatus Status { get; }

	int Progress { get; }

	ITaskRecord Parent { get; }

	DateTime StartedAt { get; }

	TaskKind Type { get; }

	TaskSubjectKind Subject { get; }

	string Tag { get; }

	DateTime FinishedAt { get; }

	TimeSpan Elapsed { get; }

	int Flags { get; }

	int Generation { get; }

	string Reason { get; }

	int Weight { get; }
}

/// <summary>
/// Because it extends IDisposable, whoever owns a task must dispose it.
/// </summary>
public interface IAnalysisTask : ICancelableTask, ICancellable, IDisposable
{
	Guid Guid { get; }

	void Run();

	string TaskName { get; }

	string TaskInformation { get; }

	ITaskLogger TaskLogger { get; }

	/// <summary>
	/// These are plain methods, not an event, so handlers are attached and detached by calling them
	/// directly, and each add_ should be matched by its remove_.
	/// </summary>
	void add_TaskStarted(TaskStartedArgs value);

	void remove_TaskStarted(TaskStartedArgs value);

	void add_TaskCompleted(TaskCompletedArgs value);

	void remove_TaskCompleted(TaskCompletedArgs value);

	DateTime StartedAt { get; }

	DateTime FinishedAt { get; }

	TaskStatus TaskStatus { get; }

	bool IsFinished();

	void Schedule();

	System.Threading.Tasks.Task<bool> ProcessUserInput();

	int LastProgress { get; }

	bool CpuLimitRequired { get; }

	TaskKind TaskType { get; }

	TaskSubjectKind TaskSubject { get; }

	TaskSnapshot TaskState { get; }

	TaskSnapshot ParentTaskState { get; }

	/// <summary>
	/// AddChildTask registers a child, and ChildTaskStarted and ChildTaskCompleted report its
	/// progress to the parent; HasChild and ChildTasks expose the registered set.
	/// </summary>
	void AddChildTask(IAnalysisTask task);

	void ChildTaskStarted(IAnalysisTask childTask);

	void ChildTaskCompleted(IAnalysisTask childTask);

	bool HasChild(IAnalysisTask childTask);

	IEnumerable<IAnalysisTask> ChildTasks { get; }

	bool IsTopLevel { get; }
}

public interface IRecurringTask : IAnalysisTask
{
	DateTime Timestamp { get; }

	TimeSpan Elapsed { get; }
}

/// <summary>
/// IChildTaskEvents and ILogSource2 use the same subscribe and unsubscribe pairing for progress and
/// update handlers.
/// </summary>
public interface IChildTaskEvents
{
	void SubscribeProgress(ProgressCallback handler);

	void UnsubscribeProgress(ProgressCallback handler);
}

public interface IAnnotatable
{
	ICancelableTask Parent { get; }

	ITaskLogger Logger { get; }

	void AddIntProperty(string name, int value);

	void AddProperty(string name, object value);
}

public interface ILogSource2
{
	void AddUpdated(UpdateHandler handler);

	void RemoveUpdated(UpdateHandler handler);
}

public interface ITaskLogger : IBasicLogger
{
	ILabeledItem CurrentObject { get; set; }

	void LogMessage(string message, Action delegateToDump);

	void StartTask(IAnalysisTask task);

	void WriteHeader(string header);

	event EventHandler<MessageEventArgs> MessageWritten;
}

public sealed class LogEntry
{
	[NonSerialized]
	internal string text;
}

public sealed class StatusMessage
{
	[NonSerialized]
	internal string text;
}

public sealed class ErrorMessage
{
	[NonSerialized]
	internal string text;
}

public sealed class TaskCompletedArgs
{
	[NonSerialized]
	internal string message;
}

public sealed class TaskStartedArgs
{
	[NonSerialized]
	internal string text;
}
