/*
 * Progress reporting contract covering the value and maximum, indeterminate mode, status,
 * visibility, a flag asking to close the dialog, forced modes and an IProgress<int> sink.
 */
using EvidenceCenter.ViewDataProvider.Tasks.Enums;
using System;

namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
	public interface ITaskReporter
	{
		int ProgressValue { get; set; }
		int ProgressMaximum { get; set; }
		bool IsIndeterminate { get; set; }
		EvidenceCenter.ViewDataProvider.Tasks.Enums.TaskStatus ProgressBarStatus { get; set; }
		bool ProgressVisible { get; set; }
		bool ShouldCloseDialog { get; set; }
		void ReportProgress(int value);
		bool ForcedIndeterminate { get; set; }
		bool ForcedProgress { get; set; }
		IProgress<int> Progress
		{
			get;
		}
	}
}
