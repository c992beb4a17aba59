using System;
using Fennetor.Core.Logging;

/// <summary>
/// The log a worker's task writes to: a basic logger that also knows the task and the item being
/// worked on (the same members as ITaskLogger).
/// </summary>
public interface ILogWriter : IBasicLogger
{
	ILabeledItem CurrentObject { get; set; }

	void LogMessage(string message, Action delegateToDump);

	void StartTask(IWorkerBase task);

	void WriteHeader(string header);

	event EventHandler<MessageEventArgs> MessageWritten;
}
