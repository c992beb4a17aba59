/*
 * Exposes the context-menu captions as static read-only properties, and each one resolves a single
 * resource key through LocalizationHelper.GetLocalizedStringResource. Nothing is cached here.
 * Every read calls the helper again, so a caller gets whatever the helper returns at that moment,
 * and a caller that reads once keeps that text. Every key is the property's own name with
 * "Properties_MenuItems_" in front. The name itself plays no part in the lookup, so adding an
 * entry means adding a resource under that exact literal key.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	/// <summary>
	/// The class holds no state, so its members can be read in any order without setup, since each
	/// one does its own lookup.
	/// </summary>
	public static class MenuItems
	{
		/// <summary>
		/// The key is a string literal, so renaming the property leaves the lookup unchanged.
		/// Editing the string must be matched by the same change in the resource data.
		/// </summary>
		public static string CopyUINOrSN => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_CopyUINOrSN");
		/// <summary>
		/// The general Encoding caption is followed by per-script variants, each with its own key,
		/// so every variant needs its own resource entry in each language. The Japanese variants
		/// declared further down (EucJapanese, JisX0201, JisX0208) follow the same pattern.
		/// </summary>
		public static string Encoding => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_Encoding");
		public static string EncodingArabic => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingArabic");
		public static string EncodingBaltic => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingBaltic");
		public static string EncodingCentralEuropean => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingCentralEuropean");
		public static string EncodingChineseSimplified => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingChineseSimplified");
		public static string EncodingCyrillic => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingCyrillic");
		public static string EncodingGreek => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingGreek");
		public static string EncodingHebrew => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingHebrew");
		public static string EncodingJapan => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingJapan");
		public static string EncodingKorean => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingKorean");
		public static string EncodingThai => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingThai");
		public static string EncodingTurkish => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingTurkish");
		public static string EncodingUSANSI => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingUSANSI");
		public static string EncodingVietnamese => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingVietnamese");
		/// <summary>
		/// Analyze and AnalyzeWithoutPassword are distinct keys, so their captions are translated
		/// independently of each other.
		/// </summary>
		public static string Analyze => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_Analyze");
		public static string AnalyzeWithoutPassword => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_AnalyzeWithoutPassword");
		public static string ReExtractKeyFrames => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ReExtractKeyFrames");
		public static string ExtractKeyFrames => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ExtractKeyFrames");
		/// <summary>
		/// Singular and plural forms, such as RemoveBookmark and RemoveBookmarks, are separate keys
		/// rather than one string with a count. The wording used depends on which property the
		/// caller reads.
		/// </summary>
		public static string CreateNewBookmark => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_CreateNewBookmark");
		public static string BookmarkThisItem => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_BookmarkThisItem");
		public static string BookmarkPicture => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_BookmarkPicture");
		public static string CopyItemText => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_CopyItemText");
		public static string RemoveBookmark => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_RemoveBookmark");
		public static string RemoveBookmarks => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_RemoveBookmarks");
		public static string GoToItem => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_GoToItem");
		public static string ReportAll => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ReportAll");
		public static string OpenCachedFileInDefaultApplication => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_OpenCachedFileInDefaultApplication");
		public static string OpenLinkInBrowser => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_OpenLinkInBrowser");
		/// <summary>
		/// These two entries hold message text rather than a command name, but they are looked up
		/// exactly like every other caption here.
		/// </summary>
		public static string YourLicenseHasExpired => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_YourLicenseHasExpired");
		public static string LicenseExpiredAdditionalInfo => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_LicenseExpiredAdditionalInfo");
		public static string ViewLastExtractionLog => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ViewLastExtractionLog");
		public static string UnpackBackup => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_UnpackBackup");
		public static string CopyEmbeddedFilesToFolder => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_CopyEmbeddedFilesToFolder");
		public static string GoToParent => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_GoToParent");
		public static string EncodingEucJapanese => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingEucJapanese");
		public static string EncodingJisX0201 => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingJisX0201");
		public static string EncodingJisX0208 => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_EncodingJisX0208");
		/// <summary>
		/// The "Checked" entries are separate keys from their single-item counterparts, for example
		/// OpenCachedFileInDefaultApplication and OpenCheckedCachedFilesInDefaultApplication. A
		/// change in wording has to be made in both resources.
		/// </summary>
		public static string ReportChecked => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ReportChecked");
		public static string ReportCheckedProfiles => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ReportCheckedProfiles");
		public static string ExportCheckedProfilesToEvidenceReader => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ExportCheckedProfilesToEvidenceReader");
		public static string HideContacts => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_HideContacts");
		public static string ShowContacts => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ShowContacts");
		public static string ShowOnGoogleEarth => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ShowOnGoogleEarth");
		public static string ShowOnOpenMaps => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ShowOnOpenMaps");
		public static string ExportToGoogleEarth => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_ExportToGoogleEarth");
		/// <summary>
		/// AdditionalEncodings has its own key, separate from the Encoding group above, so it is
		/// not derived from those entries.
		/// </summary>
		public static string AdditionalEncodings => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_AdditionalEncodings");
		public static string OpenCheckedCachedFilesInDefaultApplication => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_OpenCheckedCachedFilesInDefaultApplication");
		public static string OpenCheckedLinksInBrowser => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_OpenCheckedLinksInBrowser");
		public static string CopyTextOfCheckedItems => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_CopyTextOfCheckedItems");
		/// <summary>
		/// The name is used as it stands, trailing X included, so the resource key must end the
		/// same way.
		/// </summary>
		public static string TimelineZoomToRangeX => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_TimelineZoomToRangeX");
		public static string CopyNameOfCheckedItems => LocalizationHelper.GetLocalizedStringResource("Properties_MenuItems_CopyNameOfCheckedItems");
	}
}
