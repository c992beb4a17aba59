/*
 * Contract for receiving progress updates, added tasks and custom data.
 */
#nullable enable

public interface ITaskReporter
{
	void UpdateProgress(ProgressReport taskInformation);

	void AddTask(ProgressSource task);

	void UpdateCustomData(object data);
}
