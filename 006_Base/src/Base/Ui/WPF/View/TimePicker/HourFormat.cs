namespace Base.Ui.WPF.View.TimePicker
{
	/// <summary>
	/// Half of the day in the 12-hour format.
	/// </summary>
	public enum HourFormat
	{
		AM,
		PM
	}
}
