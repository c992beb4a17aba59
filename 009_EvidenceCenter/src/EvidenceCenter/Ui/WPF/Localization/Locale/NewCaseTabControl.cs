/*
 * Supplies the new-case tab's captions, prompts and validation messages as static properties, each
 * calling LocalizationHelper.GetLocalizedStringResource anew on every read. Two key styles are
 * mixed. Label captions use the full control path ending in "_Text", while the rest use bare keys
 * equal to the property name. Any other lookup of the same bare key, for example "Next" or
 * "Create", gets the same value.
 */
using EvidenceCenter.Ui.WPF.Localization;
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	public static class NewCaseTabControl
	{
		/// <summary>
		/// The label keys encode the dashboard control path, so these entries sit apart from the
		/// bare keys further down.
		/// </summary>
		public static string CaseFolderText => LocalizationHelper.GetLocalizedStringResource("Controls_Dashboard_NewCaseTabControl_lbCaseFolder_Text");
		public static string UserNameText => LocalizationHelper.GetLocalizedStringResource("Controls_Dashboard_NewCaseTabControl_lbUserName_Text");
		public static string TimeZoneText => LocalizationHelper.GetLocalizedStringResource("Controls_Dashboard_NewCaseTabControl_lbTimeZone_Text");
		public static string DescriptionText => LocalizationHelper.GetLocalizedStringResource("Controls_Dashboard_NewCaseTabControl_lbDescription_Text");
		public static string NotesText => LocalizationHelper.GetLocalizedStringResource("Controls_Dashboard_NewCaseTabControl_lbNotes_Text");
		public static string DbEngineText => LocalizationHelper.GetLocalizedStringResource("Controls_Dashboard_NewCaseTabControl_lbDbEngine_Text");
		public static string CaseNameValidationInfo => LocalizationHelper.GetLocalizedStringResource("CaseNameValidationInfo");
		public static string Next => LocalizationHelper.GetLocalizedStringResource("Next");
		public static string IsSuccessfullyCreated => LocalizationHelper.GetLocalizedStringResource("IsSuccessfullyCreated");
		public static string AddDataSource => LocalizationHelper.GetLocalizedStringResource("AddDataSource");
		public static string CaseFolderPath => LocalizationHelper.GetLocalizedStringResource("CaseFolderPath");
		public static string CreateCase => LocalizationHelper.GetLocalizedStringResource("CreateCase");
		/// <summary>
		/// The Ascii variants are separate keys from EnterCaseName and EnterCaseFolder. The plain
		/// or ASCII-restricted prompt is chosen by whichever property the caller reads.
		/// </summary>
		public static string EnterCaseName => LocalizationHelper.GetLocalizedStringResource("EnterCaseName");
		public static string EnterCaseNameAscii => LocalizationHelper.GetLocalizedStringResource("EnterCaseNameAscii");
		public static string EnterDescription => LocalizationHelper.GetLocalizedStringResource("EnterDescription");
		public static string EnterNotes => LocalizationHelper.GetLocalizedStringResource("EnterNotes");
		public static string EnterInvestigator => LocalizationHelper.GetLocalizedStringResource("EnterInvestigator");
		public static string EnterCaseFolder => LocalizationHelper.GetLocalizedStringResource("EnterCaseFolder");
		public static string EnterCaseFolderAscii => LocalizationHelper.GetLocalizedStringResource("EnterCaseFolderAscii");
		/// <summary>
		/// The general invalid-character message and the folder-specific one are distinct keys, so
		/// they can be worded differently.
		/// </summary>
		public static string InvalidCharsValidationMessage => LocalizationHelper.GetLocalizedStringResource("InvalidCharsValidationMessage");
		public static string CaseFolderInvalidChars => LocalizationHelper.GetLocalizedStringResource("CaseFolderInvalidChars");
		public static string Create => LocalizationHelper.GetLocalizedStringResource("Create");
		/// <summary>
		/// Like the other bare keys, this lookup string must match its resource entry exactly for
		/// the tooltip text to be found.
		/// </summary>
		public static string CaseCreatedAddDataSourceTooltip => LocalizationHelper.GetLocalizedStringResource("CaseCreatedAddDataSourceTooltip");
	}
}
