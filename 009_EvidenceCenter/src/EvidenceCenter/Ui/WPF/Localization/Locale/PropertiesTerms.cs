#pragma warning disable 1591

namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static partial class PropertiesTerms
    {
        // terms
        public static string SearchForIndexedArtifacts { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchForIndexedArtifacts"); }
        public static string LinkFiles { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LinkFiles"); }
        public static string PrefetchFiles { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PrefetchFiles"); }
        /// <summary>
        /// Carved and CarvedData further down use separate keys, so each can be translated on its
        /// own even if both describe related items.
        /// </summary>
        public static string Carved { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Carved"); }
        public static string OrderTime { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OrderTime"); }
        /// <summary>
        /// This key breaks the naming pattern: the property is OnOff, but the key passed is
        /// "Properties_Terms_On_Off" with an underscore between the words. Renaming the property
        /// leaves the key untouched, and rewriting the key to match the property name would ask the
        /// helper for a different entry.
        /// </summary>
        public static string OnOff { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_On_Off"); }
        /// <summary>
        /// On and Off are looked up under their own keys, independent of the combined OnOff entry
        /// above, so changing one of these texts does not affect the others.
        /// </summary>
        public static string On { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_On"); }
        public static string Off { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Off"); }
        public static string All { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_All"); }
        /// <summary>
        /// The three count labels use three distinct keys and return plain text only; the counts
        /// themselves are not computed or inserted here.
        /// </summary>
        public static string ChatCount { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChatCount"); }
        public static string MessageCount { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageCount"); }
        public static string CallCount { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CallCount"); }
        public static string OpenAttachedImages { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenAttachedImages"); }
        public static string CaptureProfileInfo { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaptureProfileInfo"); }
        public static string CaptureChannels { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaptureChannels"); }
        public static string CaptureChatbots { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaptureChatbots"); }
        /// <summary>
        /// Only the label is returned; the number of scrolls is not read or checked here.
        /// </summary>
        public static string CaptureFollowingNumberOfScrolls { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaptureFollowingNumberOfScrolls"); }
        public static string KeepCapturingOrFinish { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeepCapturingOrFinish"); }
        public static string SelectScrollDirection { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectScrollDirection"); }
        /// <summary>
        /// Up and Down are separate keys, read independently of SelectScrollDirection.
        /// </summary>
        public static string Up { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Up"); }
        public static string Down { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Down"); }

        public static string ReadingUnallocatedSpace { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingUnallocatedSpace"); }
        /// <summary>
        /// The getter returns the resource text exactly as the helper gives it. If the text
        /// contains a slot for the file name, the caller has to fill it, for example with
        /// string.Format; nothing here substitutes values.
        /// </summary>
        public static string CannotOpenTheFileXAsItDoesntExists { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CannotOpenTheFileXAsItDoesntExists"); }
        public static string OperationCompletedSuccessfully { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationCompletedSuccessfully"); }
        public static string ErrorOccurred { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ErrorOccurred"); }
        /// <summary>
        /// Error and status messages in this group are plain lookups. Showing them, and deciding
        /// when an error has happened, is left to the callers.
        /// </summary>
        public static string CannotCheckUpdateAvailability { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CannotCheckUpdateAvailability"); }
        public static string ErrorOpeningFile { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ErrorOpeningFile"); }
        public static string ExtractingPins { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingPins"); }
        public static string GoingThroughFolders { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoingThroughFolders"); }
        public static string SearchingProfiles { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingProfiles"); }
        public static string SearchResults { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchResults"); }
        /// <summary>
        /// SearchResults and SearchResultsTabName use different keys, so a tab title can be worded
        /// differently from the general heading without touching the other entry.
        /// </summary>
        public static string SearchResultsTabName { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchResultsTabName"); }
        public static string PathIsIncorrect { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PathIsIncorrect"); }
        /// <summary>
        /// Like every X-named term here, this returns unformatted text; the count has to be
        /// inserted by whoever displays it.
        /// </summary>
        public static string XMessagesFound { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XMessagesFound"); }
        public static string XKeyFramesExtracted { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XKeyFramesExtracted"); }
        public static string XPicturesFound { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XPicturesFound"); }
        public static string CreatingReport { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingReport"); }
        public static string RerunTheProductTitle { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RerunTheProductTitle"); }
        public static string EncodingChange { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EncodingChange"); }
        /// <summary>
        /// A separate key from EncodingChange, so the short label and the longer caution are stored
        /// and translated independently.
        /// </summary>
        public static string EncodingChangeDataReextractionCaution { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EncodingChangeDataReextractionCaution"); }
        public static string SelectFolderToGenerateReportTo { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectFolderToGenerateReportTo"); }
        public static string SelectFolderToExportTo { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectFolderToExportTo"); }
        public static string PageName { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PageName"); }
        /// <summary>
        /// Only the question text is returned; no dialog is shown and no profile is deleted by this
        /// property.
        /// </summary>
        public static string AreYouSureDeleteProfile { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AreYouSureDeleteProfile"); }
        public static string Warning { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Warning"); }

        /// <summary>
        /// Panel and list titles in this group follow the same pattern: the property name after
        /// "Properties_Terms_" is the exact key.
        /// </summary>
        public static string FileSystem { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileSystem"); }
        public static string CaseProperties { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CaseProperties"); }
        public static string MailList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailList"); }
        public static string MessageList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageList"); }
        public static string ProfileProperties { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProfileProperties"); }
        public static string UrlList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UrlList"); }
        public static string SearchingData { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SearchingData"); }
        /// <summary>
        /// Returned as-is; if the resource holds a slot for the item count, the caller fills it.
        /// </summary>
        public static string XItemsFound { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_XItemsFound"); }

        public static string Mail { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Mail"); }
        public static string StartingUp { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StartingUp"); }
        /// <summary>
        /// Each operation state below has its own key. Which state applies is decided elsewhere,
        /// and each property just maps one state to its text.
        /// </summary>
        public static string OperationCompletedWithErrors { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationCompletedWithErrors"); }
        public static string OperationCanceled { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationCanceled"); }
        /// <summary>
        /// A separate key from OperationCanceled, so the two cancel cases can carry different
        /// wording.
        /// </summary>
        public static string OperationCanceledBeforeStart { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationCanceledBeforeStart"); }
        public static string OperationFailedToComplete { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationFailedToComplete"); }
        public static string OperationInProgress { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationInProgress"); }
        public static string OperationScheduled { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationScheduled"); }
        public static string OperationWaitingUserInput { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationWaitingUserInput"); }

        public static string Bookmarks { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Bookmarks"); }
        /// <summary>
        /// The bookmark name is not inserted here; the caller formats the returned text if it
        /// contains a slot for it.
        /// </summary>
        public static string AddingItemsToBookmarkX { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddingItemsToBookmarkX"); }
        public static string NewBookmark { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NewBookmark"); }
        /// <summary>
        /// Only the confirmation text is produced; nothing is deleted by reading it.
        /// </summary>
        public static string AreYouSureDeleteBookmark { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AreYouSureDeleteBookmark"); }
        public static string BookmarkProperties { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BookmarkProperties"); }

        /// <summary>
        /// The second key that departs from the pattern: the property is AttachmentsUnderscore, but
        /// the key is "Properties_Terms_Attachments_Underscore" with an extra underscore before the
        /// last word. As with OnOff, the key and the property name have to be kept in step by hand,
        /// because renaming one does not change the other.
        /// </summary>
        public static string AttachmentsUnderscore { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Attachments_Underscore"); }
        /// <summary>
        /// File0ExistsOverwrite and FileExists are distinct keys. Any file name belonging in the
        /// first must be supplied by the caller, since the getter does no substitution.
        /// </summary>
        public static string File0ExistsOverwrite { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_File0ExistsOverwrite"); }
        public static string FileExists { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileExists"); }
        public static string OpenAllAttachments { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenAllAttachments"); }
        public static string OpenAttachment { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenAttachment"); }
        public static string CopyAttachment { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyAttachment"); }

        /// <summary>
        /// The "Reading ..." progress texts each map to one key, with no shared prefix text
        /// combined at run time.
        /// </summary>
        public static string ReadingConversations { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingConversations"); }
        public static string ReadingImages { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingImages"); }
        public static string ReadingMails { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingMails"); }
        public static string ReadingUrls { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingUrls"); }
        public static string ReadingItems { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingItems"); }

        /// <summary>
        /// CreatingReportForNode0 and CreatingReportFor0 are two separate resources, and neither
        /// getter fills in the value the name refers to.
        /// </summary>
        public static string CreatingReportForNode0 { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingReportForNode0"); }
        public static string CreatingReportFor0 { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatingReportFor0"); }
        /// <summary>
        /// The profile name is not inserted here; formatting is up to the caller.
        /// </summary>
        public static string DeletingProfile0 { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeletingProfile0"); }

        public static string Browsers { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Browsers"); }
        public static string Pictures { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Pictures"); }
        public static string Videos { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Videos"); }
        public static string Archive { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Archive"); }
        /// <summary>
        /// ApfsContainer and ApfsLockedContainer are looked up separately, so the locked variant is
        /// not built by adding a word to the plain one.
        /// </summary>
        public static string ApfsContainer { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApfsContainer"); }
        public static string ApfsLockedContainer { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApfsLockedContainer"); }
        public static string ClosingCase { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ClosingCase"); }
        public static string Properties { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Properties"); }
        /// <summary>
        /// Only the question text is returned; no task is stopped by this property.
        /// </summary>
        public static string DoYouWantToStopAllRunningTasks { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DoYouWantToStopAllRunningTasks"); }
        /// <summary>
        /// PasswordList and Passwords use different keys, as do the other "...List" and plural
        /// pairs in this class, so a list heading and a category name can differ.
        /// </summary>
        public static string PasswordList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasswordList"); }
        public static string Passwords { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Passwords"); }
        public static string Cookies { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Cookies"); }
        public static string Cache { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Cache"); }
        public static string TopSites { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TopSites"); }
        /// <summary>
        /// TopSites and TopSitesList follow the same heading-versus-category split as the password
        /// pair above.
        /// </summary>
        public static string TopSitesList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TopSitesList"); }

        public static string EstimatingNumberOfFolders { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EstimatingNumberOfFolders"); }
        /// <summary>
        /// The ellipsis form is its own resource rather than the plain text with characters
        /// appended here, so the caller chooses the variant by reading one property or the other.
        /// </summary>
        public static string EstimatingNumberOfFoldersEllipsis { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EstimatingNumberOfFoldersEllipsis"); }

        /// <summary>
        /// The "Extracting ..." texts below are progress labels only; no extraction is started or
        /// tracked by them.
        /// </summary>
        public static string ExtractingCache { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingCache"); }
        public static string ExtractingContacts { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingContacts"); }
        public static string ExtractingCookies { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingCookies"); }
        public static string ExtractingDownloads { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingDownloads"); }
        public static string ExtractingFavorites { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingFavorites"); }
        public static string ExtractingFormValues { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingFormValues"); }
        /// <summary>
        /// The folder name is not inserted here; any slot in the text is left for the caller to
        /// fill.
        /// </summary>
        public static string ExtractingMailFromFolderX { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingMailFromFolderX"); }
        public static string ExtractingMessages { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingMessages"); }
        public static string ExtractingPasswords { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingPasswords"); }
        public static string ExtractingTopSites { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingTopSites"); }
        public static string ExtractingUrls { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingUrls"); }

        public static string SavingData { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SavingData"); }
        /// <summary>
        /// Status text only; no database work is done by reading it.
        /// </summary>
        public static string PreparingDatabase { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PreparingDatabase"); }

        public static string Favorites { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Favorites"); }
        /// <summary>
        /// Favorites and FavoritesList use separate keys, and so does the singular Favorite further
        /// down.
        /// </summary>
        public static string FavoritesList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FavoritesList"); }

        public static string AllConversations { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AllConversations"); }

        public static string TypedUrl { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TypedUrl"); }

        public static string Password { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Password"); }
        /// <summary>
        /// PasswordBase64 and PasswordHex are column or field labels only; no password is encoded
        /// or decoded by these getters.
        /// </summary>
        public static string PasswordBase64 { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasswordBase64"); }
        public static string PasswordHex { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PasswordHex"); }

        public static string EntitlementGroup { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EntitlementGroup"); }

        public static string FormValues { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FormValues"); }
        public static string FormValueList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FormValueList"); }
        /// <summary>
        /// FormValueList and CookieList are list headings kept apart from the FormValues and
        /// Cookies category names.
        /// </summary>
        public static string CookieList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CookieList"); }

        public static string CachedItemsList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CachedItemsList"); }
        /// <summary>
        /// CachedItemsList and ReadingCacheItems are separate keys, one a heading and one a
        /// progress label.
        /// </summary>
        public static string ReadingCacheItems { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingCacheItems"); }

        public static string SavingProfileDetails { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SavingProfileDetails"); }

        public static string RamImageFilterOpenFile { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RamImageFilterOpenFile"); }

        /// <summary>
        /// Each field label below comes with a matching ...Description entry under its own key, so
        /// the short label and its longer explanation are translated independently.
        /// </summary>
        public static string Length { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Length"); }
        public static string LengthDescription { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LengthDescription"); }
        public static string Offset { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Offset"); }
        public static string OffsetDescription { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OffsetDescription"); }

        /// <summary>
        /// The field and column labels from here on are single lookups with no fallback text
        /// supplied in this class.
        /// </summary>
        public static string Account { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Account"); }
        public static string Block { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Block"); }
        public static string Caller { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Caller"); }
        public static string ChatName { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChatName"); }
        public static string ConversationId { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConversationId"); }
        public static string CopyTo { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyTo"); }
        public static string EntryType { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EntryType"); }
        public static string Identities { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Identities"); }
        public static string Interlocutor { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Interlocutor"); }
        /// <summary>
        /// Interlocutor, InterlocutorHash and InterlocutorUID are three separate keys; no hashing
        /// or ID handling happens here.
        /// </summary>
        public static string InterlocutorHash { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InterlocutorHash"); }
        public static string InterlocutorUID { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InterlocutorUID"); }
        public static string Labels { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Labels"); }
        public static string MessageParameters { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageParameters"); }
        public static string Participants { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Participants"); }
        public static string Preview { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Preview"); }
        public static string Protocol { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Protocol"); }
        /// <summary>
        /// Read, MessageRead and MessageUnread are separate resources, so the column name and the
        /// two state values can be worded independently.
        /// </summary>
        public static string Read { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Read"); }
        public static string MessageRead { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageRead"); }
        public static string MessageUnread { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageUnread"); }
        public static string Reason { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Reason"); }
        public static string Recipient { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Recipient"); }
        /// <summary>
        /// Recipient and RecipientName, and the Sender group below, each map to their own key in
        /// the same way.
        /// </summary>
        public static string RecipientName { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecipientName"); }
        public static string Sender { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Sender"); }
        public static string SenderAndReceiver { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SenderAndReceiver"); }
        public static string SenderId { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SenderId"); }
        public static string SenderName { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SenderName"); }
        public static string SignedBy { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SignedBy"); }
        public static string MailTopic { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MailTopic"); }
        public static string Type { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Type"); }
        /// <summary>
        /// Type and TypeX are separate keys; whatever TypeX should show alongside the text is not
        /// inserted by this getter.
        /// </summary>
        public static string TypeX { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TypeX"); }
        /// <summary>
        /// These return message text only; this class checks no configuration or license.
        /// </summary>
        public static string FeaturesConfigIsInvalid { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FeaturesConfigIsInvalid"); }
        public static string LicenseIsInvalid { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LicenseIsInvalid"); }

        public static string CarvedData { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarvedData"); }
        /// <summary>
        /// The prompt texts here map one-to-one to keys in the usual pattern.
        /// </summary>
        public static string SelectFromSupportedDataTypesBelow { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectFromSupportedDataTypesBelow"); }
        public static string WhatWouldYouLikeToSearchFor { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WhatWouldYouLikeToSearchFor"); }
        public static string OperationStoringCaseExplorerSettings { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperationStoringCaseExplorerSettings"); }
        /// <summary>
        /// CarvedDataList is the list heading kept apart from CarvedData and the shorter Carved
        /// term.
        /// </summary>
        public static string CarvedDataList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CarvedDataList"); }
        public static string Favorite { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Favorite"); }
        public static string Sms { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Sms"); }
        public static string VoiceMail { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VoiceMail"); }

        public static string OwnerContact { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OwnerContact"); }
        /// <summary>
        /// Incoming and Outgoing are separate keys; which one applies to an item is decided by the
        /// caller.
        /// </summary>
        public static string Incoming { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Incoming"); }
        public static string Outgoing { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Outgoing"); }

        public static string ReportedItems { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReportedItems"); }
        /// <summary>
        /// Progress label only; no frames are extracted by reading it.
        /// </summary>
        public static string ExtractingKeyFrames { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingKeyFrames"); }

        public static string PictureList { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PictureList"); }
        /// <summary>
        /// The key keeps the trailing "Property" from the property name, as the pattern requires,
        /// while the height counterpart is named ColumnPictureHeight. The two names are not
        /// symmetric, so look up each key individually rather than deriving one from the other.
        /// </summary>
        public static string WidthProperty { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WidthProperty"); }
        public static string ColumnPictureWidthDescription { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnPictureWidthDescription"); }
        public static string ColumnPictureHeight { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnPictureHeight"); }
        /// <summary>
        /// The width and height labels each have their own ...Description entry, like the Length
        /// and Offset pairs above.
        /// </summary>
        public static string ColumnPictureHeightDescription { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnPictureHeightDescription"); }
        public static string RecognizedFaceDescription { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecognizedFaceDescription"); }
        public static string RecognizedFaceDetails { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecognizedFaceDetails"); }
        public static string Skin { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Skin"); }

        /// <summary>
        /// DetectSkin is a separate key from Skin, so an action label and a field label can differ.
        /// </summary>
        public static string DetectSkin { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DetectSkin"); }
        public static string ExtractingMails { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingMails"); }
        public static string SelectTheOutputPath { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectTheOutputPath"); }

        public static string ThumbnailView { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ThumbnailView"); }
        public static string PictureViewer { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PictureViewer"); }
        /// <summary>
        /// The menu text is returned here; the analysis that the menu item starts is not triggered
        /// by reading this property.
        /// </summary>
        public static string AnalyzeImagesMenuItem { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnalyzeImagesMenuItem"); }
        public static string NotAnalyzed { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NotAnalyzed"); }
        public static string ShowCheckedItemsOnGoogleEarth { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowCheckedItemsOnGoogleEarth"); }
        public static string ExportCheckedItemsToGoogleEarth { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExportCheckedItemsToGoogleEarth"); }
        /// <summary>
        /// Action labels from here to the end are plain lookups; the copy, export and save work
        /// they name is not done by these properties.
        /// </summary>
        public static string CopyPicture { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyPicture"); }
        public static string PCAnalysis { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PCAnalysis"); }
        public static string PCFile { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PCFile"); }
        public static string Malware { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Malware"); }
        public static string PCExif { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PCExif"); }
        /// <summary>
        /// The key again matches the property name exactly, including its two-letter start.
        /// </summary>
        public static string PDPictureAnalyzersProcessingResult { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PDPictureAnalyzersProcessingResult"); }
        public static string GoogleMaps { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoogleMaps"); }

        /// <summary>
        /// Message text only; the caching state of the item is not checked here.
        /// </summary>
        public static string ItemNotCached { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ItemNotCached"); }
        public static string CopyFilesToFolder { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyFilesToFolder"); }
        /// <summary>
        /// CopyFilesToFolder and CopyPictureToFolder are separate resources even though they
        /// describe similar actions.
        /// </summary>
        public static string CopyPictureToFolder { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyPictureToFolder"); }

        public static string SaveProcessesToFolder { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SaveProcessesToFolder"); }
        public static string SaveCheckedProcessesToFolder { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SaveCheckedProcessesToFolder"); }
        /// <summary>
        /// SavingProcessesToX and CopyingFilesToX return unformatted text, so the destination path
        /// has to be supplied by the caller if the resource leaves a slot for it.
        /// </summary>
        public static string SavingProcessesToX { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SavingProcessesToX"); }
        public static string CopyingFilesToX { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyingFilesToX"); }
        /// <summary>
        /// Progress label only; counting the files to copy happens elsewhere.
        /// </summary>
        public static string CalculatingFilesToCopyNumber { get => LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CalculatingFilesToCopyNumber"); }
    }
}
