/*
 * Maps fixed text identifiers to localized strings for the WPF UI. Every property in
 * PropertiesTerms passes one string-literal resource key, always starting with Properties_Terms_,
 * to LocalizationHelper.GetLocalizedStringResource and returns that call's result unchanged. The
 * class holds no fields, so nothing is cached here and each read of a property starts a fresh
 * lookup. The keys are hand-written literals next to each property, so the compiler never checks
 * them against the resource entries. A property's name and the suffix of its key do not always
 * match character for character.
 */
using System.Collections.Generic;

namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	/// <summary>
	/// Provides terms message strings based on UI language setting.
	/// </summary>
	public static partial class PropertiesTerms
	{
		/// <summary>
		/// Each property is an expression-bodied getter, so the key is handed to the helper on
		/// every access, not once when the type loads. A binding that reads the property again
		/// after the UI language changes goes back to the helper. A string a caller has copied into
		/// its own field keeps the text it had when it was read.
		/// </summary>
		public static string Finish => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Finish");
		public static string Close => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Close");
		public static string Delete => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Delete");
		/// <summary>
		/// The key puts an underscore before the suffix (Find_Underscore), while the property name
		/// has none. Find further down reads a separate key, so editing one resource entry leaves
		/// the other text unchanged.
		/// </summary>
		public static string FindUnderscore => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Find_Underscore");
		public static string GoToBookmark => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoToBookmark");
		public static string Next => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Next");
		public static string Ok => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Ok");
		/// <summary>
		/// PasswordColon and PasswordUnderscore read Password_Colon and Password_Underscore. The
		/// punctuation variant is picked by the key alone, and this class adds no characters to the
		/// text it returns.
		/// </summary>
		public static string PasswordColon => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Password_Colon");
		public static string PasswordUnderscore => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Password_Underscore");
		public static string PasswordIsUnknown => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasswordIsUnknown");
		public static string Port => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Port");
		public static string TextUnderscore => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Text_Underscore");

		/// <summary>
		/// The SupportedConverterType group gives one display label for each converter kind and
		/// nothing else. Adding a kind needs a new property here and a resource entry whose key
		/// matches this literal exactly, because a misspelt key still compiles.
		/// </summary>
		public static string SupportedConverterTypeAsciiString => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeAsciiString");
		public static string SupportedConverterTypeClrDateTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeClrDateTime");
		public static string SupportedConverterTypeDosTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeDosTime");
		public static string SupportedConverterTypeDouble => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeDouble");
		/// <summary>
		/// FileTimeLocal and FileTimeUtc are two independent lookups, like the Unix, Unix48 and
		/// deletion-time pairs later on. No time-zone conversion happens in this class; each pair
		/// only supplies two labels.
		/// </summary>
		public static string SupportedConverterTypeFileTimeLocal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeFileTimeLocal");
		public static string SupportedConverterTypeFileTimeUtc => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeFileTimeUtc");
		public static string SupportedConverterTypeFloat => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeFloat");
		public static string SupportedConverterTypeIPv4 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeIPv4");
		public static string SupportedConverterTypeIPv6 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeIPv6");
		public static string SupportedConverterTypeBase64 => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeBase64");
		public static string SupportedConverterTypeOleTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeOleTime");
		public static string SupportedConverterTypeSignedByte => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeSignedByte");
		public static string SupportedConverterTypeSignedInt => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeSignedInt");
		public static string SupportedConverterTypeSignedLong => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeSignedLong");
		public static string SupportedConverterTypeSignedShort => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeSignedShort");
		public static string SupportedConverterTypeUnicodeString => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeUnicodeString");
		public static string SupportedConverterTypeUnix48TimeLocal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeUnix48TimeLocal");
		public static string SupportedConverterTypeUnix48TimeUtc => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeUnix48TimeUtc");
		public static string SupportedConverterTypeUnixTimeLocal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeUnixTimeLocal");
		public static string SupportedConverterTypeUnixTimeUtc => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeUnixTimeUtc");
		public static string SupportedConverterTypeUnsignedByte => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeUnsignedByte");
		public static string SupportedConverterTypeUnsignedInt => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeUnsignedInt");
		public static string SupportedConverterTypeUnsignedLong => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeUnsignedLong");
		public static string SupportedConverterTypeUnsignedShort => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeUnsignedShort");
		/// <summary>
		/// The last three converter labels use the same SupportedConverterType key pattern. Their
		/// place after the unsigned types has no effect, since every property is looked up on its
		/// own by key and not by position.
		/// </summary>
		public static string SupportedConverterTypeMacHfsPlusTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeMacHfsPlusTime");
		public static string SupportedConverterTypeAppleCocoaTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeAppleCocoaTime");
		public static string SupportedConverterTypeWebKitChromeTime => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportedConverterTypeWebKitChromeTime");

		/// <summary>
		/// This text is returned as stored. Whether it is shown while parsing runs or afterwards is
		/// decided by whoever reads it, not by anything here.
		/// </summary>
		public static string ParsingCarverSignatures => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ParsingCarverSignatures");

		// Device process progress phases
		public static string BootingDevice => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BootingDevice");
		/// <summary>
		/// ExploitingDevice and WaitingDevice belong to the same group as BootingDevice. The class
		/// imposes no order on these phases; any sequence comes from the caller that reads them.
		/// </summary>
		public static string ExploitingDevice => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExploitingDevice");
		public static string WaitingDevice => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitingDevice");

		/// <summary>
		/// From here on most keys repeat the property name exactly after the prefix; for example,
		/// Acquire reads Properties_Terms_Acquire. Renaming only the property leaves the key
		/// unchanged, and renaming only the key breaks the lookup without a compile error.
		/// </summary>
		public static string Acquire => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Acquire");
		public static string AdbBackup => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AdbBackup");
		public static string AddFilter => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddFilter");
		public static string AgentBackup => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AgentBackup");
		/// <summary>
		/// AgentBackupMTK and its PhysicalDump and LogicalDump variants read three independent
		/// keys. The longer labels are not built from the shorter one, so a wording change has to
		/// be made in each resource entry.
		/// </summary>
		public static string AgentBackupMTK => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AgentBackupMTK");
		public static string AgentBackupMTKPhysicalDump => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AgentBackupMTKPhysicalDump");
		public static string AgentBackupMTKLogicalDump => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AgentBackupMTKLogicalDump");
		public static string AndroidFileSystemCopy => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AndroidFileSystemCopy");
		public static string ScreenCapturer => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScreenCapturer");
		public static string Apply => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Apply");
		public static string Artifacts => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Artifacts");
		/// <summary>
		/// ArtifactsX differs from Artifacts only by its key. This class formats nothing, so if the
		/// stored text has a placeholder, the caller must fill it; shown directly, the placeholder
		/// appears as stored.
		/// </summary>
		public static string ArtifactsX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArtifactsX");
		public static string AuthenticationMethod => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AuthenticationMethod");
		public static string Carving => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Carving");
		public static string Color => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Color");
		/// <summary>
		/// Color and ColorUnderscore read Color and Color_Underscore. As with the other Underscore
		/// properties, the name has no separator but the key does, so searching the resources for
		/// the property name alone will not find the entry.
		/// </summary>
		public static string ColorUnderscore => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Color_Underscore");
		public static string CopyName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyName");
		public static string DiskDrive => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DiskDrive");
		public static string Drive => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Drive");
		public static string Edit => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Edit");
		public static string Endpoints => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Endpoints");
		public static string EnterPathToExistingCase => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterPathToExistingCase");
		public static string ExportToEvidenceReader => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExportToEvidenceReader");
		/// <summary>
		/// Unlike FindUnderscore and ColorUnderscore, this key ends in
		/// ExportToEvidenceReaderUnderscore with no separator, matching the property name exactly.
		/// The key form cannot be predicted from the suffix of the property name.
		/// </summary>
		public static string ExportToEvidenceReaderUnderscore => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExportToEvidenceReaderUnderscore");
		public static string FileAnalysis => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileAnalysis");
		public static string Overview => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Overview");
		public static string Structure => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Structure");
		public static string List => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_List");
		public static string Find => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Find");
		public static string FindNext => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FindNext");
		public static string Goto => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Goto");
		public static string Hex => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Hex");
		public static string Mobile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Mobile");
		public static string MobileImage => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MobileImage");
		public static string SaveSelection => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SaveSelection");
		public static string SelectPartitions => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectPartitions");
		public static string TimeZoneColon => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeZone_Colon");
		public static string Url => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Url");
		public static string FilteringData => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FilteringData");
		/// <summary>
		/// Artifact, ArtifactsFor234Items and ArtifactsFor5AndMoreItems are three separate strings.
		/// Nothing here chooses between them from a count, so mapping a number of items to one of
		/// them is the caller's job.
		/// </summary>
		public static string Artifact => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Artifact");
		public static string ArtifactsFor5AndMoreItems => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Artifacts_For5AndMoreItems");
		/// <summary>
		/// The key is spelled Artifacts_For2_3_4Items, with underscores the property name lacks.
		/// The literal is what the helper receives, so it must match the resource entry as written.
		/// </summary>
		public static string ArtifactsFor234Items => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Artifacts_For2_3_4Items");
		public static string Applied => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Applied");
		public static string FilterApplied => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FilterApplied");
		/// <summary>
		/// The AcquisitionIs texts cover running and finished outcomes. Which one is shown for a
		/// given state is decided outside this class, which returns each as a plain string with no
		/// state attached.
		/// </summary>
		public static string AcquisitionIsFinishedSuccessfully => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquisitionIsFinishedSuccessfully");
		public static string AcquisitionIsCanceled => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquisitionIsCanceled");
		public static string AcquisitionIsFailedToComplete => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquisitionIsFailedToComplete");
		public static string AcquisitionIsFinishedWithErrors => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquisitionIsFinishedWithErrors");
		public static string AcquisitionIsRunning => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquisitionIsRunning");

		public static string HideColumn => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HideColumn");
		public static string FileLocation => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileLocation");
		public static string TypeDetails => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TypeDetails");
		public static string Languages => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Languages");
		public static string Ordinal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Ordinal");
		public static string Freelist => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Freelist");
		public static string Wal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Wal");
		public static string Journal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Journal");
		public static string CarDriverName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarDriverName");
		/// <summary>
		/// HexUnderscore and NameUnderscore use the separated key form, reading Hex_Underscore and
		/// Name_Underscore. So they behave like FindUnderscore, not like
		/// ExportToEvidenceReaderUnderscore.
		/// </summary>
		public static string HexUnderscore => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Hex_Underscore");
		public static string NameUnderscore => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Name_Underscore");
		/// <summary>
		/// Default with a capital letter is an ordinary identifier, not the default keyword, so it
		/// needs no @ prefix. Callers refer to it as PropertiesTerms.Default.
		/// </summary>
		public static string Default => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Default");
		public static string EditBookmark => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EditBookmark");

		public static string SelectDeviceType => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectDeviceType");
		public static string SelectDeviceModel => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectDeviceModel");
		public static string DeviceInDfuMode => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeviceInDfuMode");
		public static string ErrorDuringCopingLicenseFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ErrorDuringCopingLicenseFile");
		public static string ShowOnlyVideosWithMultipleStreams => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnlyVideosWithMultipleStreams");
		public static string VideoStreamsCount => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VideoStreamsCount");


		public static string AlternateDataStreamsCount => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AlternateDataStreamsCount");
		/// <summary>
		/// This key keeps Underscore with no separator, like ExportToEvidenceReaderUnderscore.
		/// ShowOnlyFilesWithAlternateDataStreams below reads a separate entry, so the two texts can
		/// differ.
		/// </summary>
		public static string ShowOnlyFilesWithAlternateDataStreamsUnderscore => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnlyFilesWithAlternateDataStreamsUnderscore");

		public static string ShowOnlyFilesWithAlternateDataStreams => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnlyFilesWithAlternateDataStreams");
		public static string HashSetFilterOpenFile => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HashSetFilterOpenFile");

		public static string Paste => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Paste");

		/// <summary>
		/// Checked
		/// </summary>
		public static string CheckedSuffix => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CheckedSuffix");
		// Timeline
		
		public static string GraphDetectingCommunities => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GraphDetectingCommunities");

		public static string TimelineNumOfPointsX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimelineNumOfPointsX");
		public static string TimelineLoading => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimelineLoading");
		/// <summary>
		/// The key is passed exactly as written, so the capital L in TimeLine is what the helper
		/// receives. Its neighbours spell Timeline, and each literal has to match its own resource
		/// entry.
		/// </summary>
		public static string TimeLineCalculatingRange => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeLineCalculatingRange");
		public static string TimelineCalculatingCategories => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimelineCalculatingCategories");
		/// <summary>
		/// This property returns one stored string. If that text has slots for an operation name, a
		/// percentage and an item count, the caller fills them, because nothing here formats or
		/// counts.
		/// </summary>
		public static string TimelineLoadingOperationNameWithPercentsAndItemsCountXYZ => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimelineLoadingOperationNameWithPercentsAndItemsCountXYZ");
		/// <summary>
		/// TimelinePastClusterTooltipX has an X suffix and TimelineFutureClusterTooltip does not.
		/// The difference is only in names and keys; both getters do the same plain lookup.
		/// </summary>
		public static string TimelinePastClusterTooltipX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimelinePastClusterTooltipX");
		public static string TimelineFutureClusterTooltip => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimelineFutureClusterTooltip");
		/// <summary>
		/// The four short unit labels are independent lookups. The class never picks a unit from a
		/// time span, so the code that chooses the timeline scale also chooses which label to read.
		/// </summary>
		public static string TimelineUnitYearsShort => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimelineUnitYearsShort");
		public static string TimelineUnitMonthShort => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimelineUnitMonthShort");
		public static string TimelineUnitWeekShort => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimelineUnitWeekShort");
		public static string TimelineUnitDaysShort => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimelineUnitDaysShort");

		public static string GPSAltitudeProperty => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GPSAltitudeProperty");

		/// <summary>
		/// Only 50% of files have been added to timeline, as your Heat Map grid cell size is too small.
		/// </summary>
		public static string Only50PercentOfItemsAdded => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Only50PercentOfItemsAdded");

		/// <summary>
		/// Call
		/// </summary>
		public static string ImArtifactTypeCall => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImArtifactType_Call");

		public static string Hashes => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Hashes");
		public static string Media => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Media");
		public static string Encryption => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Encryption");
		public static string FirstSteps => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstSteps");
		public static string PortableCasesWithFennetorX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PortableCasesWithFennetorX");
		public static string CreatingCase => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingCase");
		/// <summary>
		/// CreatingCase and CreatingCaseEllipsis are separate resource entries. The ellipsis form
		/// is not made by appending characters to the shorter text, so the two can be translated
		/// differently.
		/// </summary>
		public static string CreatingCaseEllipsis => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingCaseEllipsis");
		public static string AddingExistingDataSource => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddingExistingDataSource");
		public static string WorkingWithDashboard => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WorkingWithDashboard");
		public static string SelectFolder => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectFolder");

		public static string MiniTimelineGlobalLocalFilters => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MiniTimelineGlobalLocalFilters");

		public static string WorkingWithArtifactsWindow => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WorkingWithArtifactsWindow");

		//messaging
		public static string ErrorOpeningLink => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ErrorOpeningLink");
		/// <summary>
		/// LinkIsEmptyMsg, FileNameIsEmptyMsg and CannotOpenFileItDoesntExist only return message
		/// text. The empty-link, empty-name or missing-file check is done by the caller, which then
		/// reads the matching string.
		/// </summary>
		public static string LinkIsEmptyMsg => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LinkIsEmptyMsg");
		public static string FileNameIsEmptyMsg => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileNameIsEmptyMsg");
		public static string CannotOpenFileItDoesntExist => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CannotOpenFileItDoesntExist");
		/// <summary>
		/// Grouping comments such as the messaging one only arrange the source. This filter name is
		/// looked up the same way as any other term, and lookup does not depend on where a property
		/// sits.
		/// </summary>
		public static string ExtractedKeyFramesFilterName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractedKeyFramesFilterName");

		// Local Filter
		public static string ShowOnlyVideosWithExtractedKeyFrames => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnlyVideosWithExtractedKeyFrames");

		//BHX-1635: Media Viewer: Files and File states in XML in report
		public static string Valid => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Valid");
		/// <summary>
		/// Corrupted, Invalid and NotProcessed, like Valid above, are independent labels. No enum
		/// or table here ties them to file states, so a caller mapping a state to text picks the
		/// property itself.
		/// </summary>
		public static string Corrupted => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Corrupted");
		public static string Invalid => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Invalid");
		public static string NotProcessed => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotProcessed");

		public static string SomeCheckedCantOpen => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SomeCheckedCantOpen");
		public static string CouldNotOpenFiles => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CouldNotOpenFiles");
		/// <summary>
		/// CantOpenFollowingFilesAndOthers and CantOpenFollowingFiles are distinct texts. Choosing
		/// between them, and adding any file names after either one, is left to the caller.
		/// </summary>
		public static string CantOpenFollowingFilesAndOthers => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CantOpenFollowingFilesAndOthers");
		public static string CantOpenFollowingFiles => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CantOpenFollowingFiles");

		/// <summary>
		/// The tutorial titles are plain lookups like every other term. Nothing in this class links
		/// them to a particular view or tutorial step.
		/// </summary>
		public static string HexViewerTutorialTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HexViewerTutorialTitle");
		public static string ReportingTutorialTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReportingTutorialTitle");
		public static string BookmarkingTutorialTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BookmarkingTutorialTitle");

		public static string BSDName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BSDName");
		public static string UserDefinedName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserDefinedName");

		public static string MimeMails => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MimeMails");
		public static string SqliteDatabases => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SqliteDatabases");

		public static string MacOsNotifications => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MacOsNotifications");

		// Agent Global Resources

		public static string EnterVerificationCodeFromDevices => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterVerificationCodeFromDevices");
		/// <summary>
		/// The device-confirmation texts are separate entries rather than one composed message. A
		/// title, subtitle and instruction can therefore be read and placed on their own, and
		/// translated without changing the others.
		/// </summary>
		public static string WaitingForProfileTrustTitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitingForProfileTrustTitle");
		public static string ConfirmationOnDeviceRequired => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConfirmationOnDeviceRequired");
		public static string ConfirmAccessOnDevice => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConfirmAccessOnDevice");
		public static string WaitingForProfileTrustSubtitle => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WaitingForProfileTrustSubtitle");
		public static string IosAgentTrustInstruction => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IosAgentTrustInstruction");

		/// <summary>
		/// Class with a capital letter is a valid identifier, not the class keyword, so it needs no
		/// @ prefix. Callers write PropertiesTerms.Class.
		/// </summary>
		public static string Class => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Class");

		public static string AutorunApplications => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AutorunApplications");
		/// <summary>
		/// Each Set and Enter pair reads two independent prompt texts. This class stores no key
		/// value; it only returns the wording shown around one.
		/// </summary>
		public static string SetChatSecureKey => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SetChatSecureKey");
		public static string EnterChatSecureKey => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterChatSecureKey");
		public static string SetCoverMeKey => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SetCoverMeKey");
		public static string EnterCoverMeKey => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterCoverMeKey");

		/// <summary>
		/// macOSAutorun and macOSAutorunSandbox start with a lower-case letter, and their keys keep
		/// that casing after the prefix. C# identifiers are case-sensitive, so callers must use
		/// these names exactly as declared.
		/// </summary>
		public static string macOSAutorun => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_macOSAutorun");
		public static string IsAutoRun => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsAutoRun");
		public static string macOSAutorunSandbox => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_macOSAutorunSandbox");

		/// <summary>
		/// DeletionTimeUtc and DeletionTimeLocal supply two labels only. No time value passes
		/// through this class, so showing the right value under each label is up to the caller.
		/// </summary>
		public static string DeletionTimeUtc => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeletionTimeUtc");
		public static string DeletionTimeLocal => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeletionTimeLocal");

		public static string Identifier => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Identifier");

		public static string LaunchAgents => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LaunchAgents");
		public static string LaunchDaemons => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LaunchDaemons");
		public static string Users => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Users");
		/// <summary>
		/// This long warning is still a single key and a single lookup. It is returned whole, with
		/// nothing appended or split.
		/// </summary>
		public static string DoNotDetachTheDeviceWhileTheToolAcquiresData => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DoNotDetachTheDeviceWhileTheToolAcquiresData");

		public static string DriveName => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DriveName");
		public static string DriveKind => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DriveKind");
		/// <summary>
		/// CopyingAtSpeedX is returned unformatted. If the stored text expects a speed value, the
		/// caller has to insert it before display.
		/// </summary>
		public static string CopyingAtSpeedX => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyingAtSpeedX");

		/// <summary>
		/// This property only looks up resource text for its key, like every other member here. No
		/// token value is read, stored or checked in this class.
		/// </summary>
		public static string GoogleTimelineRefreshToken => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleTimelineRefreshToken");
	}
}
