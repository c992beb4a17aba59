/*
 * Gives the text of a scheduling page as static properties. Each one passes a constant
 * ScheduleTimePage_ key, matching the property name, to
 * LocalizationHelper.GetLocalizedStringResource.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	using Fennetor.Localization;

	public static class ScheduleTimePage
	{
		public static string StartImagingAt
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ScheduleTimePage_StartImagingAt"); }
		}

		/// <summary>
		/// Immediately and AtGivenTime are separate labels. This class holds no selection or time
		/// value and only returns text.
		/// </summary>
		public static string Immediately
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ScheduleTimePage_Immediately"); }
		}

		public static string AtGivenTime
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ScheduleTimePage_AtGivenTime"); }
		}

		public static string UploadImageServerAt
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ScheduleTimePage_UploadImageServerAt"); }
		}

		public static string ScheduleTime
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ScheduleTimePage_ScheduleTime"); }
		}

		/// <summary>
		/// Returns label text only, and no file is touched here.
		/// </summary>
		public static string DeleteLocalImage
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ScheduleTimePage_DeleteLocalImage"); }
		}

		public static string AcquisitionStartingTime
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ScheduleTimePage_AcquisitionStartingTime"); }
		}

		public static string ServerSavingTime
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ScheduleTimePage_ServerSavingTime"); }
		}
	}
}
