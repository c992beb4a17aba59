/*
 * Provides the localized captions for the registry viewer's copy and open commands as static
 * string properties. Each text is fetched through LocalizationHelper on every read, with no stored
 * state.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	/// <summary>
	/// Registry viewer control
	/// </summary>
	public static class RegistryViewerControl
	{
		public static string copyPathMenuItemText
		{ 
			// Keys here use the prefix View_Controls_Viewer_RegistryViewerControl_ and end in
			// _Text. The property names fold that ending into Text and keep the key's lower-case
			// copy prefix.
			get { return LocalizationHelper.GetLocalizedStringResource("View_Controls_Viewer_RegistryViewerControl_copyPathMenuItem_Text"); }
		}

		public static string OpenRegistryFileInViewerText
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_Controls_Viewer_RegistryViewerControl_OpenRegistryFileInViewer_Text"); }
		}

		public static string copyTypeFromGridRowText
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_Controls_Viewer_RegistryViewerControl_copyTypeFromGridRow_Text"); }
		}

		public static string copyDataFromGridRowText
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_Controls_Viewer_RegistryViewerControl_copyDataFromGridRow_Text"); }
		}

		public static string copyTypeOfCheckedItemsFromGridRowText
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_Controls_Viewer_RegistryViewerControl_copyTypeOfCheckedItemsFromGridRow_Text"); }
		}

		public static string copyDataOfCheckedItemsFromGridRowText
		{ 
			get { return LocalizationHelper.GetLocalizedStringResource("View_Controls_Viewer_RegistryViewerControl_copyDataOfCheckedItemsFromGridRow_Text"); }
		}
	}
}
