namespace Triage.Base.Ui.Model
{
	/// <summary>
	/// Kind of entry listed in the run's progress display.
	/// </summary>
	public enum InfoElementType
	{
		FoundProfile,
		DisksInfo,
	}
}
