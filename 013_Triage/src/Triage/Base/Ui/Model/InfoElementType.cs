namespace Triage.Base.Ui.Model
{
	/// <summary>
	/// Kind of entry listed in the run's progress display.
	/// </summary>
	public enum InfoElementType
	{
		FoundProfile,
		DisksInfo,
		DiskInfo = DisksInfo,
		// Groups of found artifacts, listed after the disks.
		UnallocatedSpace,
	}
}
