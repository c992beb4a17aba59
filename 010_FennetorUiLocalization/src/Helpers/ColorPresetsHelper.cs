namespace Fennetor.Ui.Localization.Helpers
{
	public static class ColorPresetsHelper
	{
		/// <summary>
		/// Read by ColorPresetDictionary each time one of its URIs is set.
		/// </summary>
		public static ColorPreset ActualPreset { get; set; }
	}
}
