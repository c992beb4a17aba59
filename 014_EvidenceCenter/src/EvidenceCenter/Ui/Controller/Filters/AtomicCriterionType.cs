/*
 * Identifies every kind of filter criterion, including Global-suffixed variants and separate date,
 * time and hash fields. The first 233 members get implicit values 0 to 232 from their order. Every
 * later member has an explicit value, running 233 to 433 without gaps, plus the markers All,
 * Custom and None at 65533 to 65535. Each value from 0 to 433 is used exactly once, so no two
 * names share a value.
 */
namespace EvidenceCenter.Ui.Controller.Filters
{
    /// <summary>
    /// The underlying type is int. Enum.GetValues returns members in value order, so the block
    /// declared after None comes before All, Custom and None in that list.
    /// </summary>
    public enum AtomicCriterionType
    {
        /// <summary>
        /// As the first member this is 0, so default(AtomicCriterionType) and any unset field of
        /// this type read as ByDataSource, not None.
        /// </summary>
        ByDataSource,

        ByProfile,

        /// <summary>
        /// ByTimeUtc is 2, while ByTimeLocal further down is 127. Utc and Local pairs in the
        /// implicit block are not adjacent, so each name must be mapped on its own.
        /// </summary>
        ByTimeUtc,

        ByMailDate,

        ByTimelineDate,

        ByText,

        BySearchResultsText,

        BySearchResultsRequest,

        BySearchResultsDataSource,

        ByLuceneField,

        ByCameraName,

        ByFileSizeRangeSize,

        ByUsedSoftware,

        ByGeoLocationPresence,

        ByRecognizedText,

        ByCameraManufacture,

        ByFileDate,

        ByConversationDate,

        ByCallDirection,

        ByFileType,

        ByDetectionResult,

        ByTimelineEventType,

        ByMailSubject,

        ByMailFromField,

        ByMailToField,

        ByToUin,

        ByFromUin,

        ByCacheItemDate,

        ByCacheItemMimeType,

        ByFilePath,

        ByFileOrigin,

        ByUrlCategory,

        BySearchEngineType,

        ByJumpListDate,

        ByEventLogCluster,

        ByDisposableEmails,

        ByRegistryDate,

        ByNetBiosName,

        ByComputerName,

        ByUserSid,

        BySourceName,

        ByConversationContact,

        ByMessengerType,

        ByBrowserLink,

        ByBrowserHostName,

        ByBrowserLogin,

        ByBrowserCookieHost,

        ByBrowserCookieKey,

        ByBrowserCookieValue,

        ByBrowserDownloadFileName,

        ByDownloadedFileSize,

        ByDownloadedTime,

        ByBrowserPageName,

        ByUrlDate,

        ByCookieDate,

        ByBrowserFavoriteName,

        ByBrowserFormValue,

        ByBrowserTopSiteTitle,

        ByBrowserTopSiteUrl,

        ByContactFirstName,

        ByContactNickName,

        ByContactLastName,

        ByContactUin,

        ByContactOriginType,

        ByContactPhone,

        ByNoteDate,

        ByNoteBody,

        ByNoteTitle,

        ByNoteActor,

        ByNoteType,

        ByNoteSnippet,

        ByNoteCollaborators,

        ByPaymentProvider,

        ByCalendarNotes,

        ByCalendarDate,

        ByCalendarDescription,

        ByCalendarEventOrganizer,

        ByCalendarEventLocation,

        ByFileStatus,

        ByMailContact,

        ByCallCaller,

        ByCallCallee,

        ByGeoOriginType,

        ByRegistryKeyPath,

        ByInstalledApplicationName,

        ByInstalledApplicationAccount,

        ByIpAddress,

        ByIpDefaultGateway,

        ByIpConnectionTime,

        ByP2PTitle,

        ByP2PDate,

        ByP2PFileName,

        ByCloudFileDate,

        ByMailImportance,

        ByAttachments,

        ByFileHasEmbeddedFiles,

        ByEventLogType,

        ByEventId,

        ByNotificationTime,

        ByNotificationType,

        ByWiFiSsid,

        ByWiFiBssid,

        ByWiFiConnectionTime,

        ByOsVersion,

        /// <summary>
        /// ByHash is 104. It is distinct from ByPhotoDNAHash (133), BySha1 (301), BySha1Global
        /// (320) and Sha1 (431); every hash-related name has its own value.
        /// </summary>
        ByHash,

        ByExecutableFileName,

        ByReferencedVolumes,

        ByReferencedFolders,

        ByReferencedFiles,

        ByPrefetchDate,

        ByBrowserSessionDate,

        ByOverviewSmsUtcTime,

        ByOverviewVoiceMailUtcTime,

        ByBluetoothName,

        ByWiFiName,

        ByWirelessName,

        BySecurityType,

        ByIsHidden,

        ByPsm,

        ByRfcommChannel,

        ByAutoLogin,

        ByBssid,

        ByLastConnected,

        ByIsPersonalHotspot,

        ByIsDisabled,

        ByIsTemporarilyDisabled,

        ByInstalledApplicationVersion,

        ByTimeLocal,

        ByContact,

        BySearchEngineSearchTerm,

        ByUrlScheme,

        ByPostalCodeCountryType,

        ByBrowserType,

        ByPhotoDNAHash,

        BySearchResultsProfile,

        ByDbFileName,

        ByPassportObtainingRegion,

        ByWindowsTimelinePlatforms,

        ByWindowsTimelinePackageNames,

        ByWindowsTimelineDateUtc,

        ByTrackDateUtc,

        ByTrackStartingAddress,

        ByTrackFinalAddress,

        ByTrackType,

        ByActivity,

        ByTrackDescription,

        BySleepDateUtc,

        ByHeartRateDateUtc,

        /// <summary>
        /// Counting from ByDataSource at 0, ByFileName is 148. ByFileNameGlobal is 305, and
        /// ByFileIsDeleted (149) against ByFileIsDeletedGlobal (323) shows that no fixed offset
        /// links plain and Global names.
        /// </summary>
        ByFileName,

        ByFileIsDeleted,

        ByFileCreationTimeUtc,

        ByFileDeletionTimeUtc,

        ByFileLastWriteTimeUtc,

        ByFileLastAccessTimeUtc,

        ByWmiName,

        ByWmiFilter,

        ByWmiQuery,

        ByWmiType,

        ByWmiArguments,

        ByWmiOther,

        /// <summary>
        /// The seventeen ByEvidenceOfExec members hold 160 through 176. Their values are implicit,
        /// so they shift if a member is inserted anywhere above them.
        /// </summary>
        ByEvidenceOfExecSecurityId,

        ByEvidenceOfExecServiceName,

        ByEvidenceOfExecAccount,

        ByEvidenceOfExecDomain,

        ByEvidenceOfExecLogonId,

        ByEvidenceOfExecServiceStartType,

        ByEvidenceOfExecServiceAccount,

        ByEvidenceOfExecFailureReason,

        ByEvidenceOfExecProgramId,

        ByEvidenceOfExecFileId,

        ByEvidenceOfExecFileHandle,

        ByEvidenceOfExecLongPath,

        ByEvidenceOfExecLongPathHash,

        ByEvidenceOfExecProductName,

        ByEvidenceOfExecPublisher,

        ByEvidenceOfExecIsOSComponent,

        ByEvidenceOfExecDataSourceType,

        /// <summary>
        /// The registry group holds 177 through 185, with ByApplicationName at 184 placed between
        /// ByRegistryIsolatedCommand (183) and ByRegistryApplicationStartupData (185).
        /// </summary>
        ByRegistryValueSummary,

        ByRegistryItemName,

        ByRegistryItemValue,

        ByRegistryFilePath,

        ByRegistryDelegateExecute,

        ByRegistryMultiSelectModel,

        ByRegistryIsolatedCommand,

        ByApplicationName,

        ByRegistryApplicationStartupData,

        /// <summary>
        /// ByRemoteConnection members run from 186 to 193. The explicit ByRemote block further
        /// down, from 244, is a separate set of values.
        /// </summary>
        ByRemoteConnectionId,

        ByRemoteConnectionSourcePC,

        ByRemoteConnectionTargetPC,

        ByRemoteConnectionUserName,

        ByRemoteConnectionUid,

        ByRemoteConnectionType,

        ByRemoteConnectionStartTime,

        ByRemoteConnectionEndTime,

        /// <summary>
        /// The ByScheduledTask members from KeyPath to Arguments are 194 to 210.
        /// ByDataSourceForTimeline takes 211, which separates them from
        /// ByScheduledTaskIsWhiteListed at 212.
        /// </summary>
        ByScheduledTaskKeyPath,

        ByScheduledTaskHash,

        ByScheduledTaskVersion,

        ByScheduledTaskSid,

        ByScheduledTaskSource,

        ByScheduledTaskAuthor,

        ByScheduledTaskDescription,

        ByScheduledTaskUri,

        ByScheduledTaskTriggers,

        ByScheduledTaskActions,

        ByScheduledTaskSchema,

        ByScheduledTaskData,

        ByScheduledTaskUserId,

        ByScheduledTaskLogonType,

        ByScheduledTaskRunLevel,

        ByScheduledTaskCommand,

        ByScheduledTaskArguments,

        ByDataSourceForTimeline,

        ByScheduledTaskIsWhiteListed,

        ByModifiedServiceIsWhiteListed,

        ByTopSiteDate,

        ByTopSiteRank,

        ByTopSiteRedirects,

        /// <summary>
        /// BySystemEventLog members take 217 through 226. The translation members that follow end
        /// the implicit block at ByTranslateLastAccessTime, 232.
        /// </summary>
        BySystemEventLogChannel,

        BySystemEventLogWrittenTimeUTC,

        BySystemEventLogUser,

        BySystemEventLogWorkstation,

        BySystemEventLogIpAddress,

        BySystemEventLogPath,

        BySystemEventLogTaskName,

        BySystemEventLogApplicationName,

        BySystemEventLogSourceComputer,

        BySystemEventLogDefenderCategory,

        ByInputLanguage,

        ByOutputLanguage,

        ByInputPhrase,

        ByOutputPhrase,

        ByTranslateCreationTime,

        ByTranslateLastAccessTime,

        /// <summary>
        /// Explicit values start here, one above ByTranslateLastAccessTime (232). Adding a member
        /// without a value anywhere above this point shifts every later implicit value by one and
        /// makes ByTranslateLastAccessTime equal 233. C# accepts that duplicate silently, and the
        /// two names would then compare equal.
        /// </summary>
        ByTextGlobal = 233,

        ByDateGlobal = 234,

        ByProfileTypeGlobal = 235,

        CommunicationThreshold = 236,

        BySavedToDb = 237,

        ByDataSourceGlobal = 238,

        ByIsDeleted = 239,

        ByPasswordServiceName = 240,

        ByPasswordAccountName = 241,

        ByPasswordEntitlementGroupName = 242,

        ByIsBookmarkedGlobal = 243,

        /// <summary>
        /// ByRemote members hold 244 through 256. ByRemoteLastAcquisitionStatus (264) and
        /// ByRemoteIsOnline (265) belong to the same prefix but sit after the device fields.
        /// </summary>
        ByRemotePath = 244,

        ByRemoteMachineName = 245,

        ByRemoteDomain = 246,

        ByRemoteClientIp = 247,

        ByRemoteClientPort = 248,

        ByRemoteDescription = 249,

        ByRemoteInventoryNumber = 250,

        ByRemoteLocation = 251,

        ByRemoteGroupLabel = 252,

        ByRemoteColor = 253,

        ByRemoteAgentVersion = 254,

        ByRemoteLastAcquisitionTime = 255,

        ByRemoteLastConnectedTime = 256,

        ByICCID = 257,

        ByIMEI = 258,

        ByMEID = 259,

        ByPhoneNumber = 260,

        ByOperator = 261,

        ByLastUsedTime = 262,

        ByTag = 263,

        ByRemoteLastAcquisitionStatus = 264,

        ByRemoteIsOnline = 265,

        ByHardwareId = 266,

        BySerialNumber = 267,

        BySeveralVideoStreams = 268,

        ByPlaceName = 269,

        ByGeoDataTime = 270,

        ByBlockchainWallet = 271,

        ByPublicKey = 272,

        ByPrivateKey = 273,

        ByCryptedKey = 274,

        /// <summary>
        /// Four deletion names carry distinct values: ByFileIsDeleted 149, ByIsDeleted 239,
        /// ByIsDeletedGlobal 275 and ByFileIsDeletedGlobal 323.
        /// </summary>
        ByIsDeletedGlobal = 275,

        ByExtractedKeyFrames = 276,

        ByArguments = 277,

        ByApplicationPath = 278,

        ByClusteringResult = 279,

        ByStartTime = 280,

        ByScriptText = 281,

        ByGoogleService = 282,

        ByAction = 283,

        ByMacAddress = 284,

        ByDeviceType = 285,

        ByAlternateDataStreams = 286,

        ByWifiSecurityKey = 287,

        ByUser = 288,

        BySuspiciousProcessOrFileName = 289,

        ByMalwareName = 290,

        ByFileSystemFileSizeRange = 291,

        ByFileSystemFilePath = 292,

        /// <summary>
        /// ByMftFileCreationTimeUtc (293) is not MftFileCreationTimeUtc (420), MftDateCreatedUtc
        /// (400) or ByMftFileCreationTimeUtcGlobal (307). Similar names here never share a value.
        /// </summary>
        ByMftFileCreationTimeUtc = 293,

        ByMftFileModificationTimeUtc = 294,

        ByMftFileAccessTimeUTC = 295,

        ByMftFileEntryChangeTimeUTC = 296,

        ByFileMetadataStatusChangeTimeUTC = 297,

        ByBackupTimeUTC = 298,

        ByDeletionTimeUTC = 299,

        ByFileSystemOffset = 300,

        BySha1 = 301,

        BySha256 = 302,

        ByMd5 = 303,

        ByDisplayName = 304,

        /// <summary>
        /// The Global file-system block spans 305 to 337, from ByFileNameGlobal to
        /// ByFileSystemHashSetBlacklistGlobal.
        /// </summary>
        ByFileNameGlobal = 305,

        ByFileSystemFileSizeRangeGlobal = 306,

        /// <summary>
        /// In 307 to 318 each Local member is its Utc member plus 6. For example,
        /// ByMftFileCreationTimeUtcGlobal 307 pairs with ByMftFileCreationTimeLocalGlobal 313, and
        /// ByBackupTimeUtcGlobal 312 pairs with ByBackupTimeLocalGlobal 318.
        /// </summary>
        ByMftFileCreationTimeUtcGlobal = 307,

        ByMftFileModificationTimeUtcGlobal = 308,

        ByMftFileAccessTimeUtcGlobal = 309,

        ByMftFileEntryChangeTimeUtcGlobal = 310,

        ByFileMetadataStatusChangeTimeUtcGlobal = 311,

        ByBackupTimeUtcGlobal = 312,

        ByMftFileCreationTimeLocalGlobal = 313,

        ByMftFileModificationTimeLocalGlobal = 314,

        ByMftFileAccessTimeLocalGlobal = 315,

        ByMftFileEntryChangeTimeLocalGlobal = 316,

        ByFileMetadataStatusChangeTimeLocalGlobal = 317,

        ByBackupTimeLocalGlobal = 318,

        ByFileSystemOffsetGlobal = 319,

        BySha1Global = 320,

        BySha256Global = 321,

        ByMd5Global = 322,

        ByFileIsDeletedGlobal = 323,

        /// <summary>
        /// Offsets in 324 to 331 are irregular. Creation pairs 324 with 329, deletion 325 with 326,
        /// last write 327 with 330, and last access 328 with 331, so no arithmetic converts Utc to
        /// Local here.
        /// </summary>
        ByFileCreationTimeUtcGlobal = 324,

        ByFileDeletionTimeUtcGlobal = 325,

        ByFileDeletionTimeLocalGlobal = 326,

        ByFileLastWriteTimeUtcGlobal = 327,

        ByFileLastAccessTimeUtcGlobal = 328,

        ByFileCreationTimeLocalGlobal = 329,

        ByFileLastWriteTimeLocalGlobal = 330,

        ByFileLastAccessTimeLocalGlobal = 331,

        ByAlternateDataStreamsGlobal = 332,

        ByFileSystemFilePathGlobal = 333,

        ByFileSystemHashSetWhitelist = 334,

        ByFileSystemHashSetBlacklist = 335,

        ByFileSystemHashSetWhitelistGlobal = 336,

        ByFileSystemHashSetBlacklistGlobal = 337,

        ByTrailName = 338,

        ByTrailDescription = 339,

        ByTarget = 340,

        ByUserId = 341,

        ByIsBlocked = 342,

        ByConversationType = 343,

        ByDeliveryStatusType = 344,

        /// <summary>
        /// Sigma names are split: BySigmaRule to BySigmaCategory are 345 to 348, while
        /// ByEventLogSigmaRuleName, BySigmaEventId and BySigmaEventLogType are 385 to 387.
        /// </summary>
        BySigmaRule = 345,

        BySigmaRuleName = 346,

        BySigmaProduct = 347,

        BySigmaCategory = 348,

        ByModel = 349,

        ByJumpListDateLocal = 350,

        ByHashsetDescriptor = 351,

        /// <summary>
        /// Yara members are also split: matched condition and rule name are 352 and 353, while rule
        /// file path and matching time are 365 and 366, after the Volatility run.
        /// </summary>
        ByYaraRuleMatchedCondition = 352,

        ByYaraRuleName = 353,

        ByFileSystemEntryBasedItemPath = 354,

        /// <summary>
        /// Volatility members occupy 355 through 364 without gaps.
        /// </summary>
        ByVolatilityName = 355,

        ByVolatilityPid = 356,

        ByVolatilityProcess = 357,

        ByVolatilityDllListBase = 358,

        ByVolatilityDllListLoadTimeLocal = 359,

        ByVolatilityDllListFilePath = 360,

        ByVolatilityMalwareProtection = 361,

        ByVolatilityMalwareTag = 362,

        ByVolatilityModulesModulePath = 363,

        ByVolatilityModulesBase = 364,

        ByYaraRuleFilePath = 365,

        ByYaraMatchingTimeUtc = 366,

        ByProcessName = 367,

        ByTask = 368,

        ByTaskName = 369,

        ByTaskContent = 370,

        ByLogonProcessName = 371,

        ByServiceName = 372,

        ByServiceFileName = 373,

        ByCommandLine = 374,

        ByImage = 375,

        ByIpPort = 376,

        ByObjectName = 377,

        ByObjectType = 378,

        BySubjectUserName = 379,

        ByTargetUserName = 380,

        ByTargetName = 381,

        ByApplication = 382,

        ByWorkstationName = 383,

        ByEventLogImagePath = 384,

        ByEventLogSigmaRuleName = 385,

        BySigmaEventId = 386,

        /// <summary>
        /// This is 387, the end of the contiguous explicit run. Numbering continues at 388 in the
        /// block declared after None, so the next free value is 434.
        /// </summary>
        BySigmaEventLogType = 387,

        /// <summary>
        /// Any criterion: a column that takes no particular filter type.
        /// </summary>
        All = 65533,

        /// <summary>
        /// All, Custom and None sit at 65533, 65534 and 65535, leaving 434 to 65532 unnamed.
        /// Casting an int from that gap gives an unnamed value, and Enum.IsDefined reports false
        /// for it.
        /// </summary>
        Custom = 65534,

        /// <summary>
        /// None is 65535 rather than 0, so a default-initialized value is ByDataSource; checks for
        /// no criterion must compare against None explicitly.
        /// </summary>
        None = 65535,
        /// <summary>
        /// Although declared after None, this block is valued from 388, and its position sets
        /// nothing because every value is explicit. From 388 to 427 each Utc member is even and its
        /// Local partner is the next odd number.
        /// </summary>
        DateCreatedUtc = 388,
        DateCreatedLocal = 389,
        DateLastModifiedUtc = 390,
        DateLastModifiedLocal = 391,
        FileLastAccessedUtc = 392,
        FileLastAccessedLocal = 393,
        DateMetadataLastModifiedUtc = 394,
        DateMetadataLastModifiedLocal = 395,
        DeviceBackupTimeUtc = 396,
        DeviceBackupTimeLocal = 397,
        FileDeletedUtc = 398,
        FileDeletedLocal = 399,
        MftDateCreatedUtc = 400,
        MftDateCreatedLocal = 401,
        MftDateLastModifiedUtc = 402,
        MftDateLastModifiedLocal = 403,
        MftDateLastAccessedUtc = 404,
        MftDateLastAccessedLocal = 405,
        MftDateMetadataLastModifiedUtc = 406,
        MftDateMetadataLastModifiedLocal = 407,
        FileCreationTimeUtc = 408,
        FileCreationTimeLocal = 409,
        FileModificationTimeUtc = 410,
        FileModificationTimeLocal = 411,
        FileAccessTimeUtc = 412,
        FileAccessTimeLocal = 413,
        FileEntryChangeTimeUtc = 414,
        FileEntryChangeTimeLocal = 415,
        FileBackupTimeUtc = 416,
        FileBackupTimeLocal = 417,
        FileDeletionTimeUtc = 418,
        FileDeletionTimeLocal = 419,
        /// <summary>
        /// MftFileCreationTimeUtc is 420, and its Local partner is 421, following the even and odd
        /// pairing.
        /// </summary>
        MftFileCreationTimeUtc = 420,
        MftFileCreationTimeLocal = 421,
        MftFileModificationTimeUtc = 422,
        MftFileModificationTimeLocal = 423,
        MftFileAccessTimeUtc = 424,
        MftFileAccessTimeLocal = 425,
        MftFileEntryChangeTimeUtc = 426,
        MftFileEntryChangeTimeLocal = 427,
        /// <summary>
        /// Each Alternative name takes the even value and the plain hash the next odd one, from
        /// AlternativeMd5 428 to Sha256 433, which is the highest regular value.
        /// </summary>
        AlternativeMd5 = 428,
        Md5 = 429,
        AlternativeSha1 = 430,
        Sha1 = 431,
        AlternativeSha256 = 432,
        Sha256 = 433
    }
}
