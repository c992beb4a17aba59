namespace Triage.Base.Ui.Model
{
	/// <summary>
	/// Stages of a triage run; None is the value before any stage starts.
	/// </summary>
	public enum TriageStep
	{
		None,
		RamAcquisition,
		Configuration,
		Search,
		Export,
		// The wizard's pages, in the order the step panel shows them.
		RamOrNotRamPage,
		SelectSourcePage,
		DriveSelection,
		Filter,
		Progress,
		ItemsToExport,
		Options,
		ProgressDisplayPage,
	}
}
