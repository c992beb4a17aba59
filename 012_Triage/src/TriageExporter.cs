/*
 * Packs the files of the selected profiles into a timestamped tar archive, records hashes for each
 * archived file and for the whole archive, saves the backup metadata beside it, and then builds a
 * triage report from the collected file list. RunExport drives the run. The archive builder
 * reports progress through FireProgress and reports each hashed file to TriageFileCollector, which
 * appends to the Backup held by a per-run ExportContext. A free-space timer on the export folder
 * invokes the completed subscribers through that context. Progress and completed subscriptions
 * live in delegate fields that are updated without locks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Fennetor.Core.Analyzers;
using Fennetor.IO;
using Fennetor.IO.Archive;
using Fennetor.IO.Model;
using ElsaTia;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Acquisition;
using EvidenceCenter.Tasks.Export.DataProvider;
using Triage.DataExport;

public class TriageExporter : IExportSource, DevicePropertyContext, IExportOperation
{
	/// <summary>
	/// One setting passed to both the stream hash calculator and the archive builder, so the
	/// per-file and whole-archive hashes use the same setting.
	/// </summary>
	private const HashAlgorithmType hashAlgorithmType = (HashAlgorithmType)11;

	private ProgressCallback progressChanged;

	private Action<IExportSource> completed;

	public void SubscribeProgress(ProgressCallback value)
	{
		// Lock-free add: combine onto a snapshot and swap it in only if the field still holds that
		// snapshot. If another thread changed the field meanwhile, CompareExchange returns the
		// newer list and the loop retries with it, so no concurrent subscription is lost.
		ProgressCallback progressReportEvent = progressChanged;
		ProgressCallback progressReportEvent2;
		do
		{
			progressReportEvent2 = progressReportEvent;
			ProgressCallback value2 = (ProgressCallback)Delegate.Combine(progressReportEvent2, value);
			progressReportEvent = Interlocked.CompareExchange(ref progressChanged, value2, progressReportEvent2);
		}
		while (!object.ReferenceEquals(progressReportEvent, progressReportEvent2));
	}

	public void UnsubscribeProgress(ProgressCallback value)
	{
		// Same retry loop as SubscribeProgress. Removing a delegate that is not subscribed leaves
		// the list unchanged, and removing the last one sets the field to null.
		ProgressCallback progressReportEvent = progressChanged;
		ProgressCallback progressReportEvent2;
		do
		{
			progressReportEvent2 = progressReportEvent;
			ProgressCallback value2 = (ProgressCallback)Delegate.Remove(progressReportEvent2, value);
			progressReportEvent = Interlocked.CompareExchange(ref progressChanged, value2, progressReportEvent2);
		}
		while (!object.ReferenceEquals(progressReportEvent, progressReportEvent2));
	}

	public void FireProgress(string operation, int percents)
	{
		// The null-conditional reads the field once, so an unsubscribe on another thread cannot
		// null it between the check and the call.
		progressChanged?.Invoke(operation, percents);
	}

	public void SubscribeCompleted(Action<IExportSource> value)
	{
		// Same compare-and-swap loop as the progress subscription, applied to the completed
		// callbacks.
		Action<IExportSource> action = completed;
		Action<IExportSource> action2;
		do
		{
			action2 = action;
			Action<IExportSource> value2 = (Action<IExportSource>)Delegate.Combine(action2, value);
			action = Interlocked.CompareExchange(ref completed, value2, action2);
		}
		while ((object)action != action2);
	}

	public void UnsubscribeCompleted(Action<IExportSource> value)
	{
		Action<IExportSource> action = completed;
		Action<IExportSource> action2;
		do
		{
			action2 = action;
			Action<IExportSource> value2 = (Action<IExportSource>)Delegate.Remove(action2, value);
			action = Interlocked.CompareExchange(ref completed, value2, action2);
		}
		while ((object)action != action2);
	}

	public TaskStatus RunExport(string exportDir, IReadOnlyCollection<IProfile> selectedProfiles, DateTime triageStartDate, DateTime triageEndDate, ICancellableTask options, TaskLogger logger)
	{
		ExportContext context = new ExportContext();
		context.owner = this;
		logger.LogMessage("Export started");
		DateTime now = DateTime.Now;
		// Full date and time down to milliseconds, so exports to the same folder get distinct
		// names and FileMode.Create does not overwrite an earlier archive.
		string arg = now.ToString("yyyy-MM-dd_HH-mm-ss-fff");
		string displayName = Environment.MachineName + "_" + arg;
		string baseName = "T_" + arg;
		string archiveName = baseName + ".tar";
		// The archive, the metadata and the report all go into the folder returned here and share
		// baseName.
		exportDir = Directory.EnsureExistence(exportDir);
		string archivePath = Path.Combine(exportDir, archiveName);
		Backup backup = new Backup();
		backup.Type = BackupType.ACQUISITION;
		backup.Path = archivePath;
		context.backup = backup;
		TaskStatus taskStatus = default(TaskStatus);
		try
		{
			TaskStatusAccumulator taskStatusAccumulator = new TaskStatusAccumulator();
			// The builder, hash calculator, stream and timer are disposed from inner to outer. On
			// an exception, all of them are disposed before a catch block runs.
			using (FreeSpaceCheckTimer freeSpaceCheckTimer = new FreeSpaceCheckTimer(exportDir))
			{
				using (OutputStreamWrapper readStream = new OutputStreamWrapper(File.Open(archivePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)))
				{
					logger.LogMessage("'" + archivePath + " was created");
					using (StreamHashCalculator streamHashCalculator = new StreamHashCalculator(readStream, hashAlgorithmType))
					{
						TriageFileCollector collector = new TriageFileCollector();
						collector.context = context;
						using (ArchiveBuilder taskRunner = ArchiveBuilder.Create(readStream, logger, options, taskStatusAccumulator, hashAlgorithmType, 80 * 1024 /* 80KB */, true))
						{
							taskRunner.AddProgressHandler(FireProgress);
							taskRunner.AddFileHashedHandler(collector.AddTriageFile);
							// When the timer finds too little free space, the completed
							// subscribers are invoked with this exporter. In this class, that
							// handler is the only path that invokes them.
							freeSpaceCheckTimer.FreeSpaceIsNotEnough += context.NotifyCompleted;
							freeSpaceCheckTimer.Start();
							logger.LogMessage("Files processing started");
							taskStatus = taskRunner.Execute(selectedProfiles);
						}
						(collector.Name, collector.Digest, collector.Summary) = streamHashCalculator.FinalizeAndGetResult();
						context.backup.Md5 = collector.Name;
						context.backup.Sha1 = collector.Digest;
						context.backup.Sha256 = collector.Summary;
						logger.LogMessage("Triage results export finished. Saving metadata");
						BelkaImageHelper.SaveBelkaImage(context.backup.ToImage(), exportDir, baseName, TriageFile.CreateAttributeOverrides());
						logger.LogMessage("Metadata has been saved");
						logger.LogMessage("Creating triage report");
						// The report is built from backup.Files, the list the collector filled
						// during Execute, and it reuses the same cancellation options and status
						// accumulator.
						IExportDataProvider exportDataProvider = (new WelrafenFileExportProvider(exportDir, baseName, context.backup.Files, displayName, triageStartDate, triageEndDate, this, options, taskStatusAccumulator, logger));
						exportDataProvider.RunWizardAndStartExport();
						logger.LogMessage("Triage report created");
					}
				}
			}
		}
		catch (OperationCanceledException)
		{
			// Both cancellation exception types map to Aborted. Any other failure is logged with
			// its exception and maps to Error.
			logger.LogMessage("Export was cancelled by user");
			taskStatus = TaskStatus.Aborted;
		}
		catch (CancelRequestedException)
		{
			logger.LogMessage("Export was cancelled by user");
			taskStatus = TaskStatus.Aborted;
		}
		catch (Exception ex3)
		{
			logger.LogError(ex3.Message, ex3);
			taskStatus = TaskStatus.Error;
		}
		finally
		{
			// The success message is logged only when Execute returned Successful and no later
			// step threw, since a catch block overwrites the status.
			logger.LogMessage((taskStatus == TaskStatus.Successful) ? "Export successfully completed" : "Export not fully completed");
		}
		return taskStatus;
	}

	public long GetPathSize(string path)
	{
		// Delegates to PathSizeCalculator through SafeInvoker, with 0 as the fallback value.
		return SafeInvoker.Get(new PathSizeCalculator { path = path }.ComputeSize, 0L);
	}

	private sealed class ExportContext
	{
		/// <summary>
		/// Created fresh by each RunExport call. The collector appends to its file list, and the
		/// archive hashes are written onto it.
		/// </summary>
		public Backup backup;

		public TriageExporter owner;

		internal void NotifyCompleted(string message)
		{
			owner.completed?.Invoke(owner);
		}
	}

	/// <summary>
	/// Handles the builder's per-file hash callbacks. Its three fields keep the hashes of the last
	/// file reported until RunExport reuses them.
	/// </summary>
	private sealed class TriageFileCollector
	{
		public string Name;

		public string Digest;

		public string Summary;

		public ExportContext context;

		/// <summary>
		/// Called for each file the archive holds; the tuple carries that file's three hash values,
		/// which are stored on a new TriageFile added to the backup's file list. A file that two
		/// profiles share is reported again with the hashes of nothing (the tar writer skips the
		/// repeat), so a path already listed is not added again.
		/// </summary>
		internal void AddTriageFile(FileInfo info, Tuple<string, string, string> tuple)
		{
			(Name, Digest, Summary) = tuple;
			// Each call scans the whole list and compares paths ordinally while ignoring case, so
			// C:\A.txt and c:\a.txt count as one entry.
			List<WelrafenFile> filsList = context.backup.Files;
			TriageFile item = new TriageFile(info, context.backup.Id);
			item.Md5 = Name;
			item.Sha1 = Digest;
			item.Sha256 = Summary;
			if (!filsList.Exists(listed => string.Equals(listed.FilePath, item.FilePath, StringComparison.OrdinalIgnoreCase)))
			{
				filsList.Add(item);
			}
		}
	}

	private sealed class PathSizeCalculator
	{
		public string path;

		internal long ComputeSize()
		{
			// The path is tried as a file first. A directory is measured only when no existing
			// file was found, and 0 is returned when neither exists or both models come back null.
			using (FileInfo fileInfo = FileInfoModel.Create(path, 0uL, 0uL))
			{
				if (fileInfo != null && fileInfo.Exists)
				{
					return fileInfo.Length;
				}
			}
			using (DirectoryInfo directoryInfo = DirectoryInfoModel.Create(path, 0uL, 0uL))
			{
				if (directoryInfo != null && directoryInfo.Exists)
				{
					return directoryInfo.GetSubdirectoriesSize();
				}
			}
			return 0L;
		}
	}
}
