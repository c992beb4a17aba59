/// <summary>
/// Const names for task, queue and status tables plus one AnalysisId column; callers get them
/// inlined at compile time.
/// </summary>
public static class TableNames
{
	public const string TaskManagerItemsTable = "TaskManagerItems";
	public const string TaskStatusTable = "TaskStatus";
	public const string PostProcessorQueueTable = "PostProcessorQueue";
	public const string AnalysisIdColumn = "AnalysisId";
	public const string ContactCalculationQueueItemTable = "ContactCalculationQueueItem";
	public const string EntityCalculationQueueTable = "EntityCalculationQueue";
}
