/*
 * Read-only description of a produced report: title, name, creation time, file path and format.
 */
using System;
using EvidenceCenter.Base.UI.Options.Reports;

public interface IReportInfo
{
	string Title { get; }
	string Name { get; }
	DateTime CreatedAt { get; }
	string FilePath { get; }
	TargetFormatEnum Format { get; }
}
