/*
 * Exposes read-only static string properties, one per UI term, and each one passes a fixed
 * resource key to LocalizationHelper.GetLocalizedStringResource and returns that call's result
 * unchanged. The class is partial, so these members join the other parts declared under the same
 * name in this namespace, and no property name here may repeat one declared in another part, or
 * the build fails. Nothing is cached: every read calls the helper again, so a caller always gets
 * whatever the helper returns at that moment. Every key here is "Properties_Terms_" plus a suffix
 * that usually equals the property name.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static partial class PropertiesTerms
    {
        /// <summary>
        /// Each getter is expression-bodied, so the key literal is the only data a member carries
        /// and nothing is stored between reads. Renaming the property does not touch the key, while
        /// editing the key text points the lookup at a different resource entry, so the two have to
        /// be changed separately and on purpose.
        /// </summary>
        public static string MimeType    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MimeType");
        /// <summary>
        /// Key and property name line up one to one here: reading Typed looks up
        /// "Properties_Terms_Typed". The same pattern holds for the members that follow unless a
        /// comment marks an exception.
        /// </summary>
        public static string Typed    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Typed");
        public static string Searching    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Searching");
        public static string Nick    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Nick");
        public static string ContactList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ContactList");
        public static string FTPAddress    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FTPAddress");
        /// <summary>
        /// There is no setter and no backing field, so callers cannot override a term through this
        /// class. A different text has to come from the resource entry that the helper resolves for
        /// this key.
        /// </summary>
        public static string EncryptedFilesAndVolumes    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EncryptedFilesAndVolumes");
        public static string SocialNetworks    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SocialNetworks");
        public static string MultiUserOnlineGames    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MultiUserOnlineGames");
        public static string TorrentFiles    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TorrentFiles");
        /// <summary>
        /// Related terms, such as the "All..." and "Searching..." entries, are independent keys
        /// with no shared logic. Changing one resource entry leaves its neighbours as they are.
        /// </summary>
        public static string AllOperatingSystems    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllOperatingSystems");
        public static string SearchingMobileApplications    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingMobileApplications");
        public static string AllDataSources    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllDataSources");
        public static string NetworkTraffic    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetworkTraffic");
        public static string Registries    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Registries");
        /// <summary>
        /// The trailing digit is part of both the property name and the key suffix, so the key is
        /// "Properties_Terms_AnalyzingMobileApplication0". This getter passes no arguments along
        /// with the key, so if the text is meant to carry values, the caller has to insert them.
        /// </summary>
        public static string AnalyzingMobileApplication0    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzingMobileApplication0");
        /// <summary>
        /// The two question terms are separate lookups. The class does not pair or order them, so a
        /// caller that shows both decides the sequence itself.
        /// </summary>
        public static string WouldYouLikeToAddAnotherDataSource    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WouldYouLikeToAddAnotherDataSource");
        public static string WouldYouLikeToExitWithCaseAddition    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WouldYouLikeToExitWithCaseAddition");
        /// <summary>
        /// The credit card column terms differ only in their key suffix. Each read performs its own
        /// lookup, so showing a name and a number column means two calls to the helper.
        /// </summary>
        public static string CreditCardColumnCardName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreditCardColumnCardName");
        public static string CreditCardColumnCardNumber    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreditCardColumnCardNumber");
        public static string CreditCards    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreditCards");
        public static string PaymentFavorites    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PaymentFavorites");
        public static string AdvancedAnalysisOptions    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AdvancedAnalysisOptions");
        /// <summary>
        /// This key follows the plain pattern, "Properties_Terms_CreditCardCVV". Capitalisation in
        /// the suffix matches the property exactly, and the key string has to stay in step with the
        /// resource entry's name.
        /// </summary>
        public static string CreditCardCVV    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreditCardCVV");
        public static string Amount    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Amount");
        public static string StandardMobileApplications    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StandardMobileApplications");
        public static string Duration    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Duration");
        /// <summary>
        /// DurationDescription and Duration above are unrelated keys as far as this code goes. The
        /// "Description" suffix only names a separate entry and is never derived from the base
        /// term.
        /// </summary>
        public static string DurationDescription    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DurationDescription");
        public static string Notes    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Notes");
        public static string AllSearches    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllSearches");
        public static string AllContacts    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllContacts");
        public static string AllMessages    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllMessages");
        public static string AllCalls    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllCalls");
        /// <summary>
        /// The capture-related terms run on to ScreenCapturerFollowingNumOfCalls. Each is a plain
        /// lookup, and the class keeps no count or state for the "HowMany" or "FollowingNum" texts
        /// it returns.
        /// </summary>
        public static string AppleScreenCapturerTakeScreenshotButton    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppleScreenCapturerTakeScreenshotButton");
        public static string AppleScreenCapturerInstruction    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppleScreenCapturerInstruction");
        public static string AppleScreenshotTaken    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppleScreenshotTaken");
        public static string ScreenCapturerWarning    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScreenCapturerWarning");
        public static string ScreenCapturerHowManyItemsToProcess    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScreenCapturerHowManyItemsToProcess");
        public static string ScreenCapturerFollowingNumOfContacts    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScreenCapturerFollowingNumOfContacts");
        public static string ScreenCapturerFollowingNumOfMessages    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScreenCapturerFollowingNumOfMessages");
        public static string ScreenCapturerFollowingNumOfCalls    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScreenCapturerFollowingNumOfCalls");
        /// <summary>
        /// Tasks and Comments are short single-word suffixes with no prefix beyond
        /// "Properties_Terms_". Another part of this partial class must not declare a member with
        /// either name.
        /// </summary>
        public static string Tasks    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Tasks");
        public static string Comments    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Comments");
        public static string ProfilePath    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProfilePath");
        public static string FoundItemType    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FoundItemType");
        public static string DataSourcePath    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DataSourcePath");
        /// <summary>
        /// This key is paired by name with DataSourcePath but resolved independently. Removing
        /// either resource entry affects only its own property.
        /// </summary>
        public static string DataSourcePathDescription    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DataSourcePathDescription");
        /// <summary>
        /// The "X...Found" keys keep the leading X in both name and key, for example
        /// "Properties_Terms_XCallsFound". Like AnalyzingMobileApplication0, the text is returned
        /// as is with no substitution in this class.
        /// </summary>
        public static string XCallsFound    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XCallsFound");
        public static string XCreditCardsFound    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XCreditCardsFound");
        public static string XSmsesFound    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XSmsesFound");
        public static string XVoiceMailsFound    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XVoiceMailsFound");
        /// <summary>
        /// The "...ItemList" properties each map to a key of the same suffix. Nothing here connects
        /// a list term to its matching count term, such as XNoteEntriesFound.
        /// </summary>
        public static string RegistryItemList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RegistryItemList");
        public static string CalendarItemList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CalendarItemList");
        public static string NotesItemList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotesItemList");
        public static string VoiceMailItemList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VoiceMailItemList");
        public static string XNoteEntriesFound    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XNoteEntriesFound");
        public static string XPaymentFavoritesFound    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XPaymentFavoritesFound");
        public static string Origin    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Origin");
        /// <summary>
        /// Column header terms keep the "ColumnHeader" part inside the key, so the lookup for
        /// ColumnHeaderCameraName is "Properties_Terms_ColumnHeaderCameraName".
        /// </summary>
        public static string ColumnHeaderCameraManufacturer    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderCameraManufacturer");
        public static string ColumnHeaderCameraName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderCameraName");
        /// <summary>
        /// The ArtifactFileMode terms are interleaved with Attachment and Common. Source order in
        /// this file has no effect on lookup, so entries can be reordered without changing any
        /// result.
        /// </summary>
        public static string ArtifactFileModeAndroidFileContainer    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArtifactFileModeAndroidFileContainer");
        public static string Attachment    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Attachment");
        public static string ArtifactFileModeCarved    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArtifactFileModeCarved");
        public static string Common    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Common");
        public static string ArtifactFileModeEmbedded    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArtifactFileModeEmbedded");
        public static string ArtifactFileModeKeyframe    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArtifactFileModeKeyframe");
        public static string ArtifactFileModeMessageAttachment    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArtifactFileModeMessageAttachment");
        public static string ArtifactFileModeThumbnail    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ArtifactFileModeThumbnail");
        /// <summary>
        /// Category terms such as AdultSites, CloudApplications, DatingSites and P2PApplications
        /// are plain keys. The mixed-case "P2P" is part of the key text and has to match the
        /// resource name character for character.
        /// </summary>
        public static string AdultSites    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AdultSites");
        public static string CloudApplications    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudApplications");
        public static string DatingSites    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DatingSites");
        public static string P2PApplications    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_P2PApplications");
        /// <summary>
        /// This "All..." term and the matching "...FilterName" term below it are distinct keys. A
        /// caller that wants both labels reads two properties, and each read triggers a separate
        /// helper call.
        /// </summary>
        public static string AllCategories    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllCategories");
        public static string CategoryFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CategoryFilterName");
        public static string SearchTerm    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchTerm");
        public static string SearchEngineCategoryName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchEngineCategoryName");
        public static string PostProcessingTaskName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PostProcessingTaskName");
        /// <summary>
        /// HashSets here and HashSetFilterName further down differ in case, "HashSets" versus
        /// "HashSet". They are separate keys, so neither lookup can stand in for the other.
        /// </summary>
        public static string HashSets    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HashSets");
        public static string CrossCaseSearch    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CrossCaseSearch");
        public static string CaseName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaseName");
        public static string ThisCase    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ThisCase");
        public static string OtherCase    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OtherCase");
        /// <summary>
        /// The URL terms NonSearchUrls, AllUrls and NonCategoryUrls are independent lookups with no
        /// shared prefix beyond the common one.
        /// </summary>
        public static string NonSearchUrls    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NonSearchUrls");
        public static string AllUrls    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllUrls");
        public static string NonCategoryUrls    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NonCategoryUrls");
        /// <summary>
        /// Property name and key suffix are spelled the same, "OtherMobileApplicatoions". Renaming
        /// only the property keeps the lookup working, while changing only the key breaks the link
        /// to the existing resource entry.
        /// </summary>
        public static string OtherMobileApplicatoions    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OtherMobileApplicatoions");
        public static string AddingHashsetDatabase    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddingHashsetDatabase");
        /// <summary>
        /// The two "...Ellipsis" keys are separate from AddingHashsetDatabase above. Any trailing
        /// punctuation comes from the resource entry, because the getter appends nothing.
        /// </summary>
        public static string AddingHashsetDatabaseEllipsis    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddingHashsetDatabaseEllipsis");
        public static string DeletingHashsetDatabaseEllipsis    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeletingHashsetDatabaseEllipsis");
        public static string FileListCellValueNotCalculated    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileListCellValueNotCalculated");
        /// <summary>
        /// The whole sentence-like name is the key suffix,
        /// "Properties_Terms_PleaseEnterAPathToExistingNSRLHashsetDatabase", so its length and
        /// casing must match the resource entry exactly.
        /// </summary>
        public static string PleaseEnterAPathToExistingNSRLHashsetDatabase    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseEnterAPathToExistingNSRLHashsetDatabase");
        public static string AllFields    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllFields");
        public static string FieldFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FieldFilterName");
        public static string AllProfiles    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllProfiles");
        /// <summary>
        /// This is the first exception to the naming pattern. DataSourceColon reads
        /// "Properties_Terms_DataSource_Colon", with an underscore before Colon that the property
        /// name lacks, so building the key from the name would miss the entry.
        /// </summary>
        public static string DataSourceColon    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DataSource_Colon");
        public static string NoDataSources    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoDataSources");
        public static string NoProfiles    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoProfiles");
        /// <summary>
        /// The same exception applies here: ProfileColon maps to "Properties_Terms_Profile_Colon".
        /// NoDataSources and NoProfiles just above follow the plain pattern.
        /// </summary>
        public static string ProfileColon    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Profile_Colon");
        /// <summary>
        /// TextColon maps to "Properties_Terms_Text_Colon", again with the extra underscore in the
        /// key only.
        /// </summary>
        public static string TextColon    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Text_Colon");
        /// <summary>
        /// The "FD" prefix appears in both name and key, as in "Properties_Terms_FDFileAccessTime".
        /// The four FDFile terms are unrelated lookups.
        /// </summary>
        public static string FDFileAccessTime    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FDFileAccessTime");
        public static string FDFileCreationTime    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FDFileCreationTime");
        public static string FDFileModificationTime    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FDFileModificationTime");
        public static string FDFilePath    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FDFilePath");
        public static string MalwareProcessList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MalwareProcessList");
        public static string IsProcessNameSuspicious    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsProcessNameSuspicious");
        /// <summary>
        /// VirusTotalMalwareNameDescription and VirusTotalMalwareName are separate keys listed
        /// description-first. Order does not matter to the lookups.
        /// </summary>
        public static string VirusTotalMalwareNameDescription    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VirusTotalMalwareNameDescription");
        public static string VirusTotalMalwareName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VirusTotalMalwareName");
        /// <summary>
        /// Name and key share the spelling "VirusTotalLinkDescriprtion". Changing one without the
        /// other, or without the resource entry, separates this property from its text.
        /// </summary>
        public static string VirusTotalLinkDescriprtion    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VirusTotalLinkDescriprtion");
        public static string VirusTotalLink    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VirusTotalLink");
        public static string AllRequests    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllRequests");
        /// <summary>
        /// Filter-name keys keep the full "FilterName" suffix, for example
        /// "Properties_Terms_DisposableEmailsFilterName". They do not reuse the matching "All..."
        /// or "Non..." keys.
        /// </summary>
        public static string DisposableEmailsFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DisposableEmailsFilterName");
        public static string RequestFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RequestFilterName");
        public static string AllEmails    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllEmails");
        public static string NonDisposableEmails    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NonDisposableEmails");
        public static string FileHashEntryItemList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileHashEntryItemList");
        public static string UrlCategoryColumn    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UrlCategoryColumn");
        public static string UrlSearchEngineCategoryColumn    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UrlSearchEngineCategoryColumn");
        /// <summary>
        /// This is another exception. AllUnderscore reads "Properties_Terms_All_Underscore", so the
        /// word Underscore is preceded by an underscore in the key. It is a separate entry from the
        /// other "All..." terms around it.
        /// </summary>
        public static string AllUnderscore    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_All_Underscore");
        /// <summary>
        /// The camera-related "All", "Any" and filter-name terms that follow are plain one-to-one
        /// keys, with AnyCameraName using "Any" rather than "All" in both name and key.
        /// </summary>
        public static string AllCameraManufacturers    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllCameraManufacturers");
        public static string AllFileTypes    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllFileTypes");
        public static string AnyCameraName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnyCameraName");
        public static string CameraFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CameraFilterName");
        public static string CameraManufacturerFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CameraManufacturerFilterName");
        public static string ComputerNameFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ComputerNameFilterName");
        public static string ConversationContactFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConversationContactFilterName");
        /// <summary>
        /// The date-range filter terms DateRangeFilterName, LocalDateRangeFilterName and
        /// UtcDateRangeFilterName are three unrelated keys. Nothing here derives the local or UTC
        /// text from the plain one.
        /// </summary>
        public static string DateRangeFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateRangeFilterName");
        public static string DetectionResultFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DetectionResultFilterName");
        public static string EventLogClusterFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventLogClusterFilterName");
        public static string FileDateFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileDateFilterName");
        public static string FileOriginFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileOriginFilterName");
        /// <summary>
        /// PathColon maps to "Properties_Terms_Path_Colon", the fifth key with an underscore
        /// inserted before Colon.
        /// </summary>
        public static string PathColon    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Path_Colon");
        public static string FileSizeRangeFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileSizeRangeFilterName");
        public static string FileSizeFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileSizeFilterName");
        public static string FileTypeFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileTypeFilterName");
        public static string HashSetFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HashSetFilterName");
        public static string MessengerTypeFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessengerTypeFilterName");
        public static string NetBiosNameFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetBiosNameFilterName");
        /// <summary>
        /// NoAnalysisRunYet and the "No..." terms after it are plain lookups. The class does not
        /// check for empty data and only returns the text.
        /// </summary>
        public static string NoAnalysisRunYet    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoAnalysisRunYet");
        public static string NoCameraManufacturer    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoCameraManufacturer");
        public static string NoCameraNameInfo    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoCameraNameInfo");
        public static string NoFileTypes    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoFileTypes");
        public static string PicturesFromFiles    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PicturesFromFiles");
        public static string RegistryDateFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RegistryDateFilterName");
        public static string SourceNameFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SourceNameFilterName");
        public static string UserSidFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserSidFilterName");
        /// <summary>
        /// The picture terms, from AllPictures through PicturesWithText, each resolve their own
        /// key. None of them is composed from another.
        /// </summary>
        public static string AllPictures    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllPictures");
        public static string Date    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Date");
        public static string FromUinFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FromUinFilterName");
        public static string GeoDataFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GeoDataFilterName");
        public static string LocalDateRangeFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LocalDateRangeFilterName");
        public static string MailFromFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailFromFilterName");
        public static string MailSubjectFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailSubjectFilterName");
        public static string MailToFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailToFilterName");
        /// <summary>
        /// NoItems and Other are short suffixes placed among filter names. Their position here has
        /// no effect, and the keys are "Properties_Terms_NoItems" and "Properties_Terms_Other".
        /// </summary>
        public static string NoItems    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoItems");
        public static string Other    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Other");
        public static string PicturesWithFaces    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PicturesWithFaces");
        public static string PicturesWithGpsData    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PicturesWithGpsData");
        public static string PicturesWithoutGpsData    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PicturesWithoutGpsData");
        public static string PicturesWithText    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PicturesWithText");
        public static string Pornography    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Pornography");
        public static string SoftwareFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SoftwareFilterName");
        public static string ToUinFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ToUinFilterName");
        public static string UtcDateRangeFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UtcDateRangeFilterName");
        /// <summary>
        /// List and reading-progress terms such as BrowserItemList, ReadingBrowserItems and
        /// ReadingCalls map directly to keys of the same suffix.
        /// </summary>
        public static string BrowserItemList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BrowserItemList");
        public static string ReadingBrowserItems    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingBrowserItems");
        public static string ReadingCalls    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingCalls");
        public static string Callee    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Callee");
        /// <summary>
        /// This is the same X-prefixed form as the other "...Found" keys. The returned text is
        /// passed through with no arguments applied.
        /// </summary>
        public static string XInstalledApplicationsFound    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XInstalledApplicationsFound");
        public static string PathToHashsetFile    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PathToHashsetFile");
        /// <summary>
        /// CalleeFilterName and CallerFilterName differ by one letter in both property and key, so
        /// a typo in either key would silently look up the other entry's name pattern instead.
        /// </summary>
        public static string CalleeFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CalleeFilterName");
        public static string CallerFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CallerFilterName");
        public static string FileTransferList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileTransferList");
        public static string P2PList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_P2PList");
        public static string SmsList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SmsList");
        public static string SystemEventList    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemEventList");
        /// <summary>
        /// FileNameColon maps to "Properties_Terms_FileName_Colon", the last underscore exception
        /// in this part of the class.
        /// </summary>
        public static string FileNameColon    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileName_Colon");
        /// <summary>
        /// The filter-name terms down to TitleFilterName follow the plain pattern, one key per
        /// property.
        /// </summary>
        public static string FormValueFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FormValueFilterName");
        public static string HostNameFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HostNameFilterName");
        public static string KeyFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeyFilterName");
        public static string LinkFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LinkFilterName");
        public static string NickNameFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NickNameFilterName");
        public static string PageNameFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PageNameFilterName");
        public static string PaymentProviderFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PaymentProviderFilterName");
        public static string StatusFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StatusFilterName");
        public static string TitleFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TitleFilterName");
        /// <summary>
        /// The "Operation..." keys keep that word in the suffix, for example
        /// "Properties_Terms_OperationCleaningTheTempFolder". Each read is a fresh helper call, so
        /// a caller showing progress text gets the current lookup result every time.
        /// </summary>
        public static string OperationCleaningTheTempFolder    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationCleaningTheTempFolder");
        public static string OperationClosingDatabaseConnections    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationClosingDatabaseConnections");
        public static string OperationClosingDataSources    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationClosingDataSources");
        public static string OperationClosingIndexEngine    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationClosingIndexEngine");
        public static string OperationClosingLogEngine    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationClosingLogEngine");
        /// <summary>
        /// Name and key share the spelling "Reseting" in both OperationResetingContentPanels and
        /// OperationResetingTimelineCache, so the resource entries must use that exact spelling.
        /// </summary>
        public static string OperationResetingContentPanels    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationResetingContentPanels");
        public static string OperationResetingTimelineCache    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationResetingTimelineCache");
        public static string CalendarNotesFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CalendarNotesFilterName");
        /// <summary>
        /// CreationTime, EndTime and StartTime are generic terms, distinct from the FD-prefixed
        /// file time keys above, and are looked up separately.
        /// </summary>
        public static string CreationTime    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreationTime");
        public static string EndTime    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EndTime");
        /// <summary>
        /// The upper-case "ID" in DongleID is part of the key, "Properties_Terms_DongleID", and has
        /// to match the resource entry's casing.
        /// </summary>
        public static string DongleID    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DongleID");
        public static string HostFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HostFilterName");
        public static string LoginFilterName    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LoginFilterName");
        /// <summary>
        /// StartTime closes this part of the partial class. Any new term added here needs a
        /// property name unique across all parts and a key that matches an existing resource entry.
        /// </summary>
        public static string StartTime    => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartTime");
    }
}
