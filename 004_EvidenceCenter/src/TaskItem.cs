/*
 * Persists analysis tasks as rows of the TaskManagerItems table and keeps their progress columns
 * in step with live task snapshots. Many properties are stored under column names that differ from
 * the property names, so the reader, the two store lists and the partial update in UpdateProgress
 * must all use the same pairing, for example Progress is ParentTaskId, Description is Guid and
 * RetryCount is LastProgress. Rows are looked up by the task Guid string, and LoadItems refreshes
 * rows inside one store transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using EvidenceCenter.Database;

public class TaskItem : ProfileRecord2<TaskItem>, ITaskRecord
{
	public const string TaskTypeKey = "TaskType";

	public const string SerializedParametersKey = "SerializedParameters";

	public const string ParentTaskIdKey = "ParentTaskId";

	private const string TaskManagerItemsTable = "TaskManagerItems";

	private const string TaskSubjectKey = "TaskSubject";

	private const string StartAtDateKey = "StartAtDate";

	private const string StartAtTimeKey = "StartAtTime";

	private const string SearchRequestIdKey = "SearchRequestId";

	private const string TargetFilePathKey = "TargetFilePath";

	private const string ReportIdKey = "ReportId";

	[Obsolete("Used only by ORM")]
	public TaskItem()
	{
	}

	/// <summary>
	/// Builds a new row from a live task, storing parentTaskId in Progress and the task Guid as a
	/// string in Description. A recurring task's Timestamp and Elapsed fill StartAtDate and
	/// StartAtTime; any other task gets the parser's default date and a zero span.
	/// </summary>
	public TaskItem(IAnalysisTask task, ThreadPriority priority, int parentTaskId)
	{
		Name = task.TaskName;
		Type = task.TaskType;
		Subject = task.TaskSubject;
		Priority = priority;
		Progress = parentTaskId;
		Status = task.TaskStatus;
		Description = task.Guid.ToString();
		IRecurringTask recurringTask = task as IRecurringTask;
		if (recurringTask != null)
		{
			FinishedAt = recurringTask.Timestamp;
			Elapsed = recurringTask.Elapsed;
		}
		else
		{
			FinishedAt = DateParser.DefaultValue();
			Elapsed = TimeSpan.Zero;
		}
		StartedAt = DateTime.Now;
	}

	public static IDatabaseSession GetStore()
	{
		return AppServices.GetHashFilter();
	}

	private static SqlRepository GetRepository()
	{
		return GetStore().ModelHelper;
	}

	public string Name { get; set; }

	public string Description { get; set; }

	public ThreadPriority Priority { get; set; }

	public string Owner { get; set; }

	public DateTime CreatedAt { get; set; }

	public long Size { get; set; }

	public string Arguments { get; set; }

	public int RetryCount { get; set; }

	public EvidenceCenter.Base.TaskStatus Status { get; set; }

	public int Progress { get; set; }

	public DateTime StartedAt { get; set; }

	public TaskKind Type { get; set; }

	public TaskSubjectKind Subject { get; private set; }

	/// <summary>
	/// Stays -1 until a row is read or LoadItems copies TotalSteps into it.
	/// </summary>
	public int Weight { get; private set; } = -1;

	public string Reason { get; private set; }

	public int Generation { get; private set; }

	public string Tag { get; set; }

	public DateTime FinishedAt { get; set; }

	public TimeSpan Elapsed { get; set; }

	public long UpdateTimestamp { get; set; }

	public override DbGroup DbGroup
	{
		get
		{
			return DbGroup.Tasks;
		}
	}

	public override string TableName
	{
		get
		{
			return "TaskManagerItems";
		}
	}

	/// <summary>
	/// Reads each column into its paired property, so the column names here must match
	/// GetSpecificFieldsToStore. StartAtTime holds ticks and is rebuilt into a TimeSpan.
	/// </summary>
	protected override TaskItem InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		Name = reader.GetString("TaskName");
		Description = reader.GetString("Guid");
		Priority = (ThreadPriority)reader.GetInt("Priority");
		Type = (TaskKind)reader.GetInt("TaskType");
		Subject = (TaskSubjectKind)reader.GetInt("TaskSubject");
		Reason = reader.GetString(TargetFilePathKey);
		Weight = reader.GetInt(ReportIdKey);
		Generation = reader.GetInt("SearchRequestId");
		Owner = reader.GetString("LogFileName");
		CreatedAt = reader.GetDateTime("StartTime");
		Size = reader.GetLong("ElapsedMilliseconds");
		Tag = reader.GetString("SerializedParameters");
		FinishedAt = reader.GetDateTimeUtc("StartAtDate");
		Elapsed = new TimeSpan(reader.GetLong("StartAtTime"));
		RetryCount = reader.GetInt("LastProgress");
		Progress = reader.GetInt("ParentTaskId");
		StartedAt = reader.GetDateTime("EnqueueTime");
		UpdateTimestamp = reader.GetLong("UpdateTimestamp");
		Status = (EvidenceCenter.Base.TaskStatus)reader.GetInt("TaskStatus");
		Arguments = reader.GetString("LastOperation");
		return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
	}

	public void Save()
	{
		// Wraps this item in a one-element array so the repository's batch insert can write a
		// single row.
		GetRepository().InsertEnumerable(new TaskItem[] { this });
	}

	/// <summary>
	/// Returns 0 when no row has this Guid, so callers cannot tell a missing row from a row whose
	/// id is 0.
	/// </summary>
	public static int GetIdByGuid(Guid guid)
	{
		TaskItem item = FindByGuid(guid);
		if (item == null)
		{
			return 0;
		}
		return item.Id;
	}

	public static TaskItem FindByGuid(Guid guid)
	{
		return GetRepository().FindFirst<TaskItem>(ResourceLookup.Equal("Guid", guid.ToString()), null);
	}

	/// <summary>
	/// Queues a write of only the DiskId column on the row found by Guid, leaving every other
	/// column as stored.
	/// </summary>
	public static void SetDiskId(Guid guid, int diskId)
	{
		TaskItem item = GetRepository().FindFirst<TaskItem>(ResourceLookup.Equal("Guid", guid.ToString()), null);
		GetRepository().QueueInsert(item, new string[1]
		{
			"DiskId"
		}, new object[1]
		{
			diskId
		});
	}

	/// <summary>
	/// Refreshes each snapshot's row in one transaction and returns the snapshots paired with their
	/// rows. Snapshots whose Guid has no row are left out of the result. A row already Completed or
	/// Cancelled comes back unchanged, so a later snapshot cannot overwrite a finished state.
	/// </summary>
	public static IList<Tuple<TaskSnapshot, ITaskRecord>> LoadItems(IList<TaskSnapshot> snapshots)
	{
		IList<Tuple<TaskSnapshot, ITaskRecord>> results = new List<Tuple<TaskSnapshot, ITaskRecord>>();
		GetStore().RunWithTransaction(transaction =>
		{
			foreach (TaskSnapshot snapshot in snapshots)
			{
				IAnalysisTask task = snapshot.Task;
				TaskItem item = GetRepository().FindFirst<TaskItem>(ResourceLookup.Equal("Guid", task.Guid.ToString()), null);
				if (item == null)
				{
					continue;
				}
				if (item.Status == EvidenceCenter.Base.TaskStatus.Completed || item.Status == EvidenceCenter.Base.TaskStatus.Cancelled)
				{
					results.Add(Tuple.Create<TaskSnapshot, ITaskRecord>(snapshot, item));
					continue;
				}
				item.Arguments = snapshot.Detail;
				item.RetryCount = snapshot.Progress;
				item.Status = snapshot.Status;
				item.CreatedAt = task.StartedAt;
				// Elapsed run time in milliseconds, clamped at zero: a task started 1.5 s ago
				// gives 1500, and a start time in the future gives 0.
				item.Size = (long)Math.Max(0, (int)(DateTime.Now - task.StartedAt).TotalMilliseconds);
				item.UpdateTimestamp = DateTime.UtcNow.Ticks;
				ITaskLogger logger = task.TaskLogger;
				string logFile = logger != null ? logger.LogFile : null;
				// Prefers the log path relative to the case data root, then the full log path,
				// then an empty string when there is no logger.
				item.Owner = FileUtils.GetRelativePath(logFile, Fennetor.IO.Configuration.CaseDataRootDir) ?? logFile ?? string.Empty;
				if (snapshot.Status == EvidenceCenter.Base.TaskStatus.Completed || snapshot.Status == EvidenceCenter.Base.TaskStatus.Cancelled)
				{
					// A snapshot that has just finished records 100 in LastProgress, whatever
					// progress it reported.
					item.RetryCount = 100;
				}
				item.Reason = snapshot.StatusText;
				item.Generation = snapshot.Percentage;
				item.Weight = snapshot.TotalSteps;
				((ProfileRecord2<TaskItem>)item).SetProfileId(snapshot.Elapsed);
				// DiskId changes only for a positive retry count, so a snapshot with zero retries
				// keeps the stored disk id.
				if (snapshot.Retries > 0)
				{
					((DiskBackedEntity<TaskItem>)item).SetDiskId(snapshot.Retries);
				}
				item.UpdateProgress(transaction);
				results.Add(Tuple.Create<TaskSnapshot, ITaskRecord>(snapshot, item));
			}
		});
		return results;
	}

	/// <summary>
	/// Writes only these ten progress columns within the caller's transaction. Each name is matched
	/// by position to the value at the same index below.
	/// </summary>
	private void UpdateProgress(IDbTransaction transaction)
	{
		GetRepository().InsertFieldValues(transaction, this, new string[10]
		{
			"LastOperation",
			"LastProgress",
			"StartTime",
			"TaskStatus",
			"ElapsedMilliseconds",
			"LogFileName",
			"UpdateTimestamp",
			"TargetFilePath",
			"SearchRequestId",
			"DiskId"
		}, new object[10]
		{
			Arguments,
			RetryCount,
			CreatedAt,
			Status,
			Size,
			Owner,
			UpdateTimestamp,
			Reason,
			Generation,
			this.GetDiskId
		});
	}

	int ITaskRecord.ProcessId
	{
		get
		{
			// Returns the disk id, which LoadItems fills from the snapshot's Retries.
			return this.GetDiskId();
		}
	}

	/// <summary>
	/// The row whose id this task keeps as its ParentTaskId (in Progress); null for a task with no
	/// parent.
	/// </summary>
	ITaskRecord ITaskRecord.Parent => Progress > 0 ? GetRepository().FindFirst<TaskItem>(ResourceLookup.Equal("Id", Progress), null) : null;

	int ITaskRecord.Flags
	{
		get
		{
			// Returns the profile id, which LoadItems fills from the snapshot's Elapsed.
			return base.GetProfileId();
		}
	}

	/// <summary>
	/// The twenty column names pair by position with the twenty values in GetSpecificValuesToStore,
	/// so a change to one list must be matched in the other.
	/// </summary>
	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[20]
		{
			"TaskName",
			"Guid",
			"Priority",
			"LogFileName",
			"StartTime",
			"ElapsedMilliseconds",
			"LastOperation",
			"LastProgress",
			"TaskStatus",
			"ParentTaskId",
			"EnqueueTime",
			"UpdateTimestamp",
			"TaskType",
			"SerializedParameters",
			"StartAtDate",
			"StartAtTime",
			"TaskSubject",
			"SearchRequestId",
			"TargetFilePath",
			"ReportId"
		});
	}

	/// <summary>
	/// Elapsed is stored as ticks, the form that the reader turns back into a TimeSpan.
	/// </summary>
	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		return base.GetSpecificValuesToStore(dbEngine).Concat(new object[20]
		{
			Name,
			Description,
			Priority,
			Owner,
			CreatedAt,
			Size,
			Arguments,
			RetryCount,
			Status,
			Progress,
			StartedAt,
			UpdateTimestamp,
			Type,
			Tag,
			FinishedAt,
			Elapsed.Ticks,
			Subject,
			Generation,
			Reason,
			Weight
		});
	}
}
