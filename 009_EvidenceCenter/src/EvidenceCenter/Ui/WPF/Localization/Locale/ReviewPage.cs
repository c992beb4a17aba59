/*
 * Returns localized captions for a review page. Each property looks up ReviewPage_ plus its own
 * name through LocalizationHelper.GetLocalizedStringResource on every read.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	using Fennetor.Localization;

	public static class ReviewPage
	{
		public static string EndpointImagePath
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ReviewPage_EndpointImagePath"); }
		}

		public static string ServerImagePath
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ReviewPage_ServerImagePath"); }
		}

		public static string ImageName
		{
			get { return LocalizationHelper.GetLocalizedStringResource("ReviewPage_ImageName"); }
		}
	}
}
