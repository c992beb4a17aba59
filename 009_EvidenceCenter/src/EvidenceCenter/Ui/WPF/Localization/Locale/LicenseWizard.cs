/*
 * Supplies localized user-interface text through static read-only properties, grouped into one
 * static class per screen, control or dialog, all in a single namespace. Each property is an
 * expression-bodied getter that passes a fixed resource key to
 * LocalizationHelper.GetLocalizedStringResource and returns whatever string comes back, so a view
 * reads, for example, GeneralOptionsControl.AppFolderPathText instead of spelling out a key. None
 * of these classes stores a value: every read repeats the lookup, so the result reflects whatever
 * the helper resolves at that moment. The classes share no state, need no setup and impose no call
 * order; the one contract is that each literal key matches an entry the helper can resolve.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    /// Keys here follow two schemes. Most use a View_Controls_GeneralOptionsControl_ prefix plus an
    /// element token such as lbAppFolderPath or btClearTempFolder. The last three are bare keys
    /// with no screen prefix. Bare keys live in the same flat key space as the bare keys of every
    /// other class in this namespace, so two classes asking for the same bare key read the same
    /// entry.
    /// </summary>
    public static class GeneralOptionsControl {
        /// <summary>
        /// The property name and the key are independent. Renaming AppFolderPathText only affects
        /// callers, while editing the literal changes which resource entry is read. A mistyped key
        /// still compiles and only shows up when the text is read at run time.
        /// </summary>
        public static string AppFolderPathText => LocalizationHelper.GetLocalizedStringResource("View_Controls_GeneralOptionsControl_lbAppFolderPath_Text");
        public static string TempFolderPathText => LocalizationHelper.GetLocalizedStringResource("View_Controls_GeneralOptionsControl_lbTempFolderPath_Text");
        public static string CpuCoresToUseText => LocalizationHelper.GetLocalizedStringResource("View_Controls_GeneralOptionsControl_lbCpuCoresToUse_Text");
        public static string EsHeapSizeText => LocalizationHelper.GetLocalizedStringResource("View_Controls_GeneralOptionsControl_lbEsHeapSize_Text");
        public static string AlwaysOpenLastCaseText => LocalizationHelper.GetLocalizedStringResource("View_Controls_GeneralOptionsControl_cbAlwaysOpenLastCase_Text");
        public static string ClearTempFolderText => LocalizationHelper.GetLocalizedStringResource("View_Controls_GeneralOptionsControl_btClearTempFolder_Text");
        /// <summary>
        /// This is separate from CpuCoresToUseText: it reads the coresToUse key rather than
        /// lbCpuCoresToUse, so the two can carry different wording. The lower-case first letter is
        /// part of the public name, and callers must match it exactly.
        /// </summary>
        public static string coresToUseText => LocalizationHelper.GetLocalizedStringResource("View_Controls_GeneralOptionsControl_coresToUse_Text");
		/// <summary>
		/// From here on the key equals the property name verbatim, with no prefix and no _Text
		/// suffix. For example, EnterPathToExistingFolder reads the key
		/// "EnterPathToExistingFolder". Any other class using that same key gets the same localized
		/// string.
		/// </summary>
		public static string EnterPathToValidSignatureFile => LocalizationHelper.GetLocalizedStringResource("EnterPathToValidSignatureFile");
		public static string EnterPathToExistingFolder => LocalizationHelper.GetLocalizedStringResource("EnterPathToExistingFolder");
		public static string UseCrossCaseAnalysis => LocalizationHelper.GetLocalizedStringResource("UseCrossCaseAnalysis");
	}
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
	/// <summary>
	/// This class holds a single text. Its key follows a ClassName_Member pattern,
	/// GeoDataTooltip_TitleFile, rather than the View_ or Forms_ prefixes used by most other
	/// classes here.
	/// </summary>
	public static class GeoDataTooltip {
		public static string TitleFile => LocalizationHelper.GetLocalizedStringResource("GeoDataTooltip_TitleFile");
	}
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    /// The toolbar keys follow ConnectionGraph_View_GraphVisualizer_&lt;button&gt;_ToolTipText. The
    /// communication threshold and title keys use a shorter ConnectionGraph_ prefix without the
    /// View_GraphVisualizer segment, so a search for one pattern will not find the other.
    /// </summary>
    public static class GraphVisualizer {
        /// <summary>
        /// The toolStripButton… names keep the lower-case start of the button token taken from the
        /// key. They are public static names, so changing their casing breaks every caller that
        /// refers to them.
        /// </summary>
        public static string toolStripButtonIconsToolTipText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_View_GraphVisualizer_toolStripButtonIcons_ToolTipText");
        public static string toolStripButtonDotsToolTipText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_View_GraphVisualizer_toolStripButtonDots_ToolTipText");
        public static string toolStripButtonCommunityDetectionToolTipText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_View_GraphVisualizer_toolStripButtonCommunityDetection_ToolTipText");
        public static string toolStripButtonRebuildLayoutToolTipText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_View_GraphVisualizer_toolStripButtonRebuildLayout_ToolTipText");
        public static string toolStripButtonShowTitlesToolTipText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_View_GraphVisualizer_toolStripButtonShowTitles_ToolTipText");
        public static string toolStripButtonZoomInToolTipText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_View_GraphVisualizer_toolStripButtonZoomIn_ToolTipText");
        public static string toolStripButtonZoomOutToolTipText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_View_GraphVisualizer_toolStripButtonZoomOut_ToolTipText");
        /// <summary>
        /// Filtering to the selected nodes and filtering to the selected nodes plus neighbours are
        /// two separate keys. Each is looked up on its own, so changing one entry leaves the other
        /// untouched.
        /// </summary>
        public static string toolStripButtonFilterSelectedNodesToolTipText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_View_GraphVisualizer_toolStripButtonFilterSelectedNodes_ToolTipText");
        public static string toolStripButtonFilterSelectedNodesAndNeighboursToolTipText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_View_GraphVisualizer_toolStripButtonFilterSelectedNodesAndNeighbours_ToolTipText");
        public static string toolStripButtonHideSelectedNodesToolTipText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_View_GraphVisualizer_toolStripButtonHideSelectedNodes_ToolTipText");
        /// <summary>
        /// This key ends in SliderToolTip, not ToolTipText like the toolbar keys above, and the
        /// property name repeats that ending. The key suffix must stay exactly as the resource
        /// entry spells it.
        /// </summary>
        public static string ConnectionGraphCommunicationThresholdSliderToolTip => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_CommunicationThresholdSliderToolTip");
		public static string ConnectionGraphCommunicationThresholdFilterLabelText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_CommunicationThresholdFilterLabelText");
		/// <summary>
		/// The max-value text and the please-enter-less-than text are plain lookups. Nothing here
		/// inserts a number into either string, so any limit shown with them has to be combined by
		/// the code that reads them.
		/// </summary>
		public static string ConnectionGraphCommunicationThresholdMaxValueText => LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_CommunicationThresholdMaxValueText");

		public static string ConnectionGraphCommunicationThresholdPleaseEnterLessThanText =>
            LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_CommunicationThresholdPleaseEnterLessThanText");

		/// <summary>
		/// This getter is split over two lines only for width. It behaves exactly like the
		/// single-line getters.
		/// </summary>
		public static string ConnectionGraphTitleEntities =>
			LocalizationHelper.GetLocalizedStringResource("ConnectionGraph_Title_Entities");
	}
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    /// Every key here shares the View_Controls_HashSetDbConfigurationControl_ prefix followed by
    /// the element token, such as btImportFolder. Most keys end in _Text; the two gc entries end in
    /// _HeaderText instead.
    /// </summary>
    public static class HashSetDbConfigurationControl {
        public static string ImportFolderText => LocalizationHelper.GetLocalizedStringResource("View_Controls_HashSetDbConfigurationControl_btImportFolder_Text");
        /// <summary>
        /// gcLabelHeaderText and gcTypeHeaderText read _HeaderText keys, unlike the _Text keys
        /// around them. The property names keep the lower-case gc start as it stands.
        /// </summary>
        public static string gcLabelHeaderText => LocalizationHelper.GetLocalizedStringResource("View_Controls_HashSetDbConfigurationControl_gcLabel_HeaderText");
        public static string gcTypeHeaderText => LocalizationHelper.GetLocalizedStringResource("View_Controls_HashSetDbConfigurationControl_gcType_HeaderText");
        public static string SetFileSizeLimitText => LocalizationHelper.GetLocalizedStringResource("View_Controls_HashSetDbConfigurationControl_cbSetFileSizeLimit_Text");
        public static string MaxSizeText => LocalizationHelper.GetLocalizedStringResource("View_Controls_HashSetDbConfigurationControl_lbMaxSize_Text");
        /// <summary>
        /// The FileHashingSettings key has no short element token before the name, unlike the other
        /// keys in this class.
        /// </summary>
        public static string FileHashingSettingsText => LocalizationHelper.GetLocalizedStringResource("View_Controls_HashSetDbConfigurationControl_FileHashingSettings_Text");
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    /// For every property here the key is the class name, an underscore and the property name. For
    /// example, Length reads HexSelectBlock_Length and Oct reads HexSelectBlock_Oct.
    /// </summary>
    public static class HexSelectBlock {
        public static string DisplayName => LocalizationHelper.GetLocalizedStringResource("HexSelectBlock_DisplayName");
        public static string StartOffset => LocalizationHelper.GetLocalizedStringResource("HexSelectBlock_StartOffset");
        public static string EndOffset => LocalizationHelper.GetLocalizedStringResource("HexSelectBlock_EndOffset");
        public static string Length => LocalizationHelper.GetLocalizedStringResource("HexSelectBlock_Length");
        public static string NumeralSystem => LocalizationHelper.GetLocalizedStringResource("HexSelectBlock_NumeralSystem");
        /// <summary>
        /// Hex, Dec and Oct are three independent lookups. Nothing links them to NumeralSystem or
        /// to each other, so any choice list built from them is assembled by the caller.
        /// </summary>
        public static string Hex => LocalizationHelper.GetLocalizedStringResource("HexSelectBlock_Hex");
        public static string Dec => LocalizationHelper.GetLocalizedStringResource("HexSelectBlock_Dec");
        public static string Oct => LocalizationHelper.GetLocalizedStringResource("HexSelectBlock_Oct");
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
	/// <summary>
	/// Each property name is its key with the underscores removed. For example,
	/// Forms_Controls_FileStructureViewers_HexViewerGoToWindow_Beginning becomes
	/// FormsControlsFileStructureViewersHexViewerGoToWindowBeginning. The class name spells Goto,
	/// while the keys and property names spell GoTo; references must use each spelling as it
	/// stands.
	/// </summary>
	public static class HexViewerGotoWindow {
		public static string FormsControlsFileStructureViewersHexViewerGoToWindowDecimalInputModeRadioButtonText => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_HexViewerGoToWindow_DecimalInputModeRadioButtonText");
		public static string FormsControlsFileStructureViewersHexViewerGoToWindowOctalInputModeRadioButtonText => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_HexViewerGoToWindow_OctalInputModeRadioButtonText");
		/// <summary>
		/// Beginning, Current and End are separate lookups alongside OffsetRelativeTo. Which of
		/// them is offered and how the offset is then computed is not decided here.
		/// </summary>
		public static string FormsControlsFileStructureViewersHexViewerGoToWindowBeginning => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_HexViewerGoToWindow_Beginning");
		public static string FormsControlsFileStructureViewersHexViewerGoToWindowCurrent => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_HexViewerGoToWindow_Current");
		public static string FormsControlsFileStructureViewersHexViewerGoToWindowEnd => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_HexViewerGoToWindow_End");
		public static string FormsControlsFileStructureViewersHexViewerGoToWindowOffsetRelativeTo => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_HexViewerGoToWindow_OffsetRelativeTo");
		public static string FormsControlsFileStructureViewersHexViewerGoToWindowPosition => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_HexViewerGoToWindow_Position");
		public static string FormsControlsFileStructureViewersHexViewerGoToWindowNumericalSystem => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_HexViewerGoToWindow_NumericalSystem");
		/// <summary>
		/// EmptyField and ErrorConv only return message text. These getters check no input;
		/// validation and the choice of which message to show happen in the caller.
		/// </summary>
		public static string FormsControlsFileStructureViewersHexViewerGoToWindowEmptyField => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_HexViewerGoToWindow_EmptyField");
		public static string FormsControlsFileStructureViewersHexViewerGoToWindowErrorConv => LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_HexViewerGoToWindow_ErrorConv");
	}
}


namespace EvidenceCenter.Ui.WPF.Localization.Locale {
	/// <summary>
	/// Two store labels, keyed as ImageLocationPage_&lt;Member&gt;. Like every class here, it only
	/// returns strings and keeps no record of which store was chosen.
	/// </summary>
	public static class ImageLocationPage {
		public static string EndpointStore => LocalizationHelper.GetLocalizedStringResource("ImageLocationPage_EndpointStore");
		public static string ServerStore => LocalizationHelper.GetLocalizedStringResource("ImageLocationPage_ServerStore");
	}
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    /// Keys use View_ItemProperties_ plus a tab token plus _Text. tabPageItemTextText repeats
    /// "Text" because the token tabPageItemText is followed by the _Text suffix, and both end up in
    /// the property name.
    /// </summary>
    public static class ItemProperties {
        public static string tabPageItemTextText => LocalizationHelper.GetLocalizedStringResource("View_ItemProperties_tabPageItemText_Text");
        public static string relatedFilesTabText => LocalizationHelper.GetLocalizedStringResource("View_ItemProperties_relatedFilesTab_Text");
        public static string mailHeadersTabText => LocalizationHelper.GetLocalizedStringResource("View_ItemProperties_mailHeadersTab_Text");
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    /// Keys use the View_Controls_LanguageOptionsControl_ prefix. The six keys from SelectLanguage
    /// through SelectTheme carry an lb token before the name; the DarkTheme and LightTheme keys
    /// have no such token.
    /// </summary>
    public static class LanguageOptionsControl {
        /// <summary>
        /// Because the getter repeats the lookup on every access, a caller that stores this string
        /// once keeps that copy. Reading the property again is what returns whatever the helper
        /// resolves at that later time.
        /// </summary>
        public static string SelectLanguageText => LocalizationHelper.GetLocalizedStringResource("View_Controls_LanguageOptionsControl_lbSelectLanguage_Text");
        public static string ScaleText => LocalizationHelper.GetLocalizedStringResource("View_Controls_LanguageOptionsControl_lbScale_Text");
        public static string DefaultDataEncodingText => LocalizationHelper.GetLocalizedStringResource("View_Controls_LanguageOptionsControl_lbDefaultDataEncoding_Text");
        public static string TimeFormatText => LocalizationHelper.GetLocalizedStringResource("View_Controls_LanguageOptionsControl_lbTimeFormat_Text");
        public static string DateFormatText => LocalizationHelper.GetLocalizedStringResource("View_Controls_LanguageOptionsControl_lbDateFormat_Text");
        public static string SelectThemeText => LocalizationHelper.GetLocalizedStringResource("View_Controls_LanguageOptionsControl_lbSelectTheme_Text");
        public static string DarkThemeText => LocalizationHelper.GetLocalizedStringResource("View_Controls_LanguageOptionsControl_DarkTheme_Text");
        public static string LightThemeText => LocalizationHelper.GetLocalizedStringResource("View_Controls_LanguageOptionsControl_LightTheme_Text");
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    /// Each key is Forms_LicenseWizard_LicenseInformationPage_ plus the property name, so
    /// properties map one to one onto key suffixes. For example, DiskDecryption reads
    /// Forms_LicenseWizard_LicenseInformationPage_DiskDecryption. This prefix keeps these entries
    /// apart from the bare keys of the LicenseWizard class.
    /// </summary>
    public static class LicenseInformationPage {
        /// <summary>
        /// The class holds no collection of modules. Adding a module text means adding both a
        /// property here and a matching resource entry; nothing enumerates these properties
        /// automatically.
        /// </summary>
        public static string AvailableModules => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_AvailableModules");
        public static string NotAvailableModules => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_NotAvailableModules");
        public static string ComputerForensics => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_ComputerForensics");
        public static string MobileForensics => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_MobileForensics");
		public static string CloudForensics => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_CloudForensics");
		public static string EncryptionDetection => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_EncryptionDetection");
		public static string DiskDecryption => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_DiskDecryption");
        public static string Checkm8Acquisition => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_Checkm8Acquisition");
        public static string IncidentInvestigations => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_IncidentInvestigations");
        public static string CrossCaseSearch => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_CrossCaseSearch");
        public static string FileDecryption => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_FileDecryption");
        public static string FileSystem => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_FileSystem");
        public static string YaraAndSigmaRules => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_YaraAndSigmaRules");
		public static string DroneForensics => LocalizationHelper.GetLocalizedStringResource("Forms_LicenseWizard_LicenseInformationPage_DroneForensics");
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    /// Every key in this class is bare and equals its property name, with no Forms_ or View_
    /// prefix. These entries therefore share one flat key space with the bare keys in
    /// GeneralOptionsControl. A new property whose name matches an existing bare key would read
    /// that existing entry.
    /// </summary>
    public static class LicenseWizard {
        public static string PleaseSelectLicenseFile => LocalizationHelper.GetLocalizedStringResource("PleaseSelectLicenseFile");
        public static string UpdatedLicenseHint => LocalizationHelper.GetLocalizedStringResource("UpdatedLicenseHint");
        public static string SelectFolderForToServer => LocalizationHelper.GetLocalizedStringResource("SelectFolderForToServer");
        public static string SelectFromServerFile => LocalizationHelper.GetLocalizedStringResource("SelectFromServerFile");
        public static string IWishToPrepareUsb => LocalizationHelper.GetLocalizedStringResource("IWishToPrepareUsb");
        public static string YourLicenseIsSuccessfullyActivated => LocalizationHelper.GetLocalizedStringResource("YourLicenseIsSuccessfullyActivated");
        public static string BrowseLicense => LocalizationHelper.GetLocalizedStringResource("BrowseLicense");
        public static string SelectElectronicActivationType => LocalizationHelper.GetLocalizedStringResource("SelectElectronicActivationType");
        public static string NetworkLicense => LocalizationHelper.GetLocalizedStringResource("NetworkLicense");
        /// <summary>
        /// OfflineActivation, DialogButtonOfflineActivation and OfflineActivationPrompt are three
        /// separate keys, so each can be worded and translated independently.
        /// </summary>
        public static string OfflineActivation => LocalizationHelper.GetLocalizedStringResource("OfflineActivation");
        public static string WithoutUsbFolderToServer => LocalizationHelper.GetLocalizedStringResource("WithoutUsbFolderToServer");
        public static string WithoutUsbSendFile => LocalizationHelper.GetLocalizedStringResource("WithoutUsbSendFile");
        public static string WithUsb => LocalizationHelper.GetLocalizedStringResource("WithUsb");
        public static string WaitFromServer => LocalizationHelper.GetLocalizedStringResource("WaitFromServer");
        public static string PurchaseNewLicense => LocalizationHelper.GetLocalizedStringResource("PurchaseNewLicense");
        public static string BrowseNewLicense => LocalizationHelper.GetLocalizedStringResource("BrowseNewLicense");
        public static string DongleNotInserted => LocalizationHelper.GetLocalizedStringResource("DongleNotInserted");
        public static string WrongDongle => LocalizationHelper.GetLocalizedStringResource("WrongDongle");
        /// <summary>
        /// Neither this getter nor YourLicenseIsValidForDongleId appends an identifier. Any id
        /// shown with these texts must be joined to them by the caller.
        /// </summary>
        public static string InsertedDongleIdIs => LocalizationHelper.GetLocalizedStringResource("InsertedDongleIdIs");
        public static string YourLicenseIsValidForDongleId => LocalizationHelper.GetLocalizedStringResource("YourLicenseIsValidForDongleId");
        public static string Troubleshoot => LocalizationHelper.GetLocalizedStringResource("Troubleshoot");
        public static string BrowseAnotherLicense => LocalizationHelper.GetLocalizedStringResource("BrowseAnotherLicense");
        public static string CannotConnectToNetworkDongle => LocalizationHelper.GetLocalizedStringResource("CannotConnectToNetworkDongle");
        public static string NoServerConfigFile => LocalizationHelper.GetLocalizedStringResource("NoServerConfigFile");
        public static string TryAgain => LocalizationHelper.GetLocalizedStringResource("TryAgain");
        public static string TuneServerAddress => LocalizationHelper.GetLocalizedStringResource("TuneServerAddress");
        public static string NoMoreLicensesAreAvailableOnTheServer => LocalizationHelper.GetLocalizedStringResource("NoMoreLicensesAreAvailableOnTheServer");
        public static string IncorrectServerUrl => LocalizationHelper.GetLocalizedStringResource("IncorrectServerUrl");
        public static string PurchaseLicense => LocalizationHelper.GetLocalizedStringResource("PurchaseLicense");
        /// <summary>
        /// AlreadyHaveLicense and AlreadyHaveLicense2 are distinct keys and may hold different
        /// texts. The trailing digit is part of both the key and the property name.
        /// </summary>
        public static string AlreadyHaveLicense => LocalizationHelper.GetLocalizedStringResource("AlreadyHaveLicense");
        public static string AlreadyHaveLicense2 => LocalizationHelper.GetLocalizedStringResource("AlreadyHaveLicense2");
        public static string TrialExpired => LocalizationHelper.GetLocalizedStringResource("TrialExpired");
        /// <summary>
        /// The three IncorrectLicenseTypeFor… texts and IncorrectBuildForAcademicLicense are plain
        /// lookups. Choosing which one applies to the running build is not done here, only in the
        /// code that reads them.
        /// </summary>
        public static string IncorrectLicenseTypeForFloatingBuild => LocalizationHelper.GetLocalizedStringResource("IncorrectLicenseTypeForFloatingBuild");
        public static string IncorrectLicenseTypeForFixedBuild => LocalizationHelper.GetLocalizedStringResource("IncorrectLicenseTypeForFixedBuild");
        public static string IncorrectLicenseTypeForAcademicBuild => LocalizationHelper.GetLocalizedStringResource("IncorrectLicenseTypeForAcademicBuild");
        public static string IncorrectBuildForAcademicLicense => LocalizationHelper.GetLocalizedStringResource("IncorrectBuildForAcademicLicense");
        /// <summary>
        /// UpdateLicenseMsg and UpdateLicense are separate entries; the Msg ending belongs to the
        /// key itself.
        /// </summary>
        public static string UpdateLicenseMsg => LocalizationHelper.GetLocalizedStringResource("UpdateLicenseMsg");
        public static string UpdateLicense => LocalizationHelper.GetLocalizedStringResource("UpdateLicense");
        public static string TryToElevatePrivileges => LocalizationHelper.GetLocalizedStringResource("TryToElevatePrivileges");
        public static string TriageElevatedPrivilegesExplanation => LocalizationHelper.GetLocalizedStringResource("TriageElevatedPrivilegesExplanation");
        public static string VulnerabilityPrivilegeElevationText => LocalizationHelper.GetLocalizedStringResource("VulnerabilityPrivilegeElevationText");
        public static string FailedVulnerabilityPrivilegeElevationText => LocalizationHelper.GetLocalizedStringResource("FailedVulnerabilityPrivilegeElevationText");
        public static string PrivilegeElevationFailedTitle => LocalizationHelper.GetLocalizedStringResource("PrivilegeElevationFailedTitle");
		public static string DialogButtonOfflineActivation => LocalizationHelper.GetLocalizedStringResource("DialogButtonOfflineActivation");
		public static string ServerResponseIsIncorrect => LocalizationHelper.GetLocalizedStringResource("ServerResponseIsIncorrect");
		public static string ConfigurationCannotBeUpdated => LocalizationHelper.GetLocalizedStringResource("ConfigurationCannotBeUpdated");
		public static string OfflineActivationPrompt => LocalizationHelper.GetLocalizedStringResource("OfflineActivationPrompt");


	}
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    /// Keys follow View_MainWindow_MainWindow_&lt;element&gt;_Text, with the MainWindow segment
    /// appearing twice. Each property name is the key minus the leading View_MainWindow_ and its
    /// underscores. For example, View_MainWindow_MainWindow_menuExit_Text gives
    /// MainWindowmenuExitText.
    /// </summary>
    public static class MainWindow {
        public static string MainWindowmenuExitText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_menuExit_Text");
        public static string MainWindowviewFileExplorerItemText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewFileExplorerItem_Text");
        public static string MainWindowviewSearchResultsItemText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewSearchResultsItem_Text");
        public static string MainWindowviewSQLiteViewerItemText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewSQLiteViewerItem_Text");
        public static string MainWindowviewHexViewItemText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewHexViewItem_Text");
        public static string MainWindowviewRegistryViewerItemText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewRegistryViewerItem_Text");
		public static string MainWindowviewRemoteAcquisitionText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewRemoteAcquisition_Text");
		public static string MainWindowviewIncidentInvestigationText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewIncidentInvestigation_Text");
        public static string MainWindowviewPlistViewerItemText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewPlistViewerItem_Text");
        public static string MainWindowviewTimelineItemText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewTimelineItem_Text");
        public static string MainWindowviewBookmarksItemText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewBookmarksItem_Text");
        public static string MainWindowviewConnectionGraphText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewConnectionGraph_Text");
        public static string MainWindowviewDashboardText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_viewDashboard_Text");
        public static string MainWindowmenuAboutText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_menuAbout_Text");
        /// <summary>
        /// This is the only key in this class ending in _ToolTipText; all the others end in _Text.
        /// </summary>
        public static string MainWindowtsbDeleteToolTipText => LocalizationHelper.GetLocalizedStringResource("View_MainWindow_MainWindow_tsbDelete_ToolTipText");
    }
}

namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    /// Keys use a Forms_Acquisition_Mobile_ prefix plus the page name and an element token.
    /// Property names drop the prefix and the token's leading letters, so btDetectChip_Text becomes
    /// DetectChipText.
    /// </summary>
    public static class MediatekSettingsSelectionPage {
        public static string DetectChipText => LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_MediatekSettingsSelectionPage_btDetectChip_Text");
        public static string AuthFileText => LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_MediatekSettingsSelectionPage_lbAuthFile_Text");
        public static string ChipVersionText => LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_MediatekSettingsSelectionPage_lbChipVersion_Text");
        public static string DownloadAgentText => LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_MediatekSettingsSelectionPage_lbDownloadAgent_Text");
        public static string StorageTypeText => LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_MediatekSettingsSelectionPage_lbStorageType_Text");
        /// <summary>
        /// This key ends in lbOptionalFieldHintText with no separate _Text segment, unlike the five
        /// keys above, which all end in _Text. The literal must be kept exactly as written to match
        /// its entry.
        /// </summary>
        public static string OptionalFieldHintText => LocalizationHelper.GetLocalizedStringResource("Forms_Acquisition_Mobile_MediatekSettingsSelectionPage_lbOptionalFieldHintText");
    }
}
