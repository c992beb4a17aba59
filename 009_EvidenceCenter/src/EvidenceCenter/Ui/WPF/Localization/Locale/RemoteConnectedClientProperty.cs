/*
 * Provides one localized display name, fetched on every read under a key with no View_ or
 * Properties_ prefix.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	/// <summary>
	/// Remote Connected Client Property
	/// </summary>
	public static class RemoteConnectedClientProperty
	{
		public static string DisplayName
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("RemoteConnectedClientProperty_DisplayName"); }
		}
	}
}
