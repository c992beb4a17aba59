namespace Base.Ui.WPF.View.TimePicker
{
	/// <summary>
	/// Clock used by the time picker: 24-hour or 12-hour with AM/PM.
	/// </summary>
	public enum TimeFormat
	{
		H24,
		H12
	}
}
