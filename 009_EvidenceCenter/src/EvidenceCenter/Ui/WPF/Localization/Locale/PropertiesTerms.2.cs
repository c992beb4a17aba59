/*
 * Exposes a fixed set of user-interface strings as read-only static properties. Each getter passes
 * one hard-coded resource key to LocalizationHelper.GetLocalizedStringResource and returns the
 * result unchanged. The class holds no fields, so every read performs a new lookup and returns
 * whatever the helper yields at that moment. Every key is "Properties_Terms_" followed by a suffix
 * that repeats the property name, except NoUnderscore, which reads
 * "Properties_Terms_No_Underscore". No property depends on another, so they can be read in any
 * order and from any caller.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;

    public static partial class PropertiesTerms
    {
        /// <summary>
        /// Every property below follows this shape: a getter with no backing field that hands a
        /// literal key to the helper. Here the key is "Properties_Terms_" plus "ReportOptions". The
        /// literal is the only link between the property and its resource entry. Renaming the
        /// property leaves the lookup unchanged, while editing the string changes which entry is
        /// read.
        /// </summary>
        public static string ReportOptions
        {
            // Nothing is cached, so reading ReportOptions twice makes two helper calls. Both
            // results are passed straight through: this getter adds no null check, trimming or
            // fallback text of its own.
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReportOptions"); }
        }

        /// <summary>
        /// Sorting and Complexity are looked up under separate keys. Adding a new term therefore
        /// means adding a new property with its own literal, not reusing or parameterising an
        /// existing getter.
        /// </summary>
        public static string Sorting
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Sorting"); }
        }

        public static string Complexity
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Complexity"); }
        }

        /// <summary>
        /// A misspelled key still compiles because it is only a string. A typo such as
        /// "ProtectionFeature" would surface only at run time, in whatever the helper returns for a
        /// key it does not recognise.
        /// </summary>
        public static string ProtectionFeatures
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ProtectionFeatures"); }
        }

        public static string RecoveryOptions
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecoveryOptions"); }
        }

        /// <summary>
        /// Decrypt is a separate entry from the progress terms further down, such as
        /// DecryptingFiles. Changing one key never changes the text shown for the others.
        /// </summary>
        public static string Decrypt
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Decrypt"); }
        }

        public static string Documents
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Documents"); }
        }

        public static string EncryptedFiles
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EncryptedFiles"); }
        }

        /// <summary>
        /// The key keeps the letters "ED" exactly as written. Like every other key, it must match
        /// the resource entry character for character, so capitalisation in the literal is part of
        /// the contract.
        /// </summary>
        public static string EDDocumentText
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EDDocumentText"); }
        }

        public static string ValueSummary
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ValueSummary"); }
        }

        /// <summary>
        /// The ColumnDocumentTextPreview key carries its full compound name. No prefix or column
        /// marker is added at run time, so the string in the getter is the complete suffix after
        /// "Properties_Terms_".
        /// </summary>
        public static string ColumnDocumentTextPreview
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnDocumentTextPreview"); }
        }

        /// <summary>
        /// SaveCheckedFilesToDatabase and SavingCheckedFilesToDatabase differ only in "Save" versus
        /// "Saving". Both are plain literals, so swapping or mistyping one would quietly read the
        /// other entry without any compile-time error.
        /// </summary>
        public static string SaveCheckedFilesToDatabase
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SaveCheckedFilesToDatabase"); }
        }

        public static string SavingCheckedFilesToDatabase
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SavingCheckedFilesToDatabase"); }
        }

        public static string OpenFiles
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenFiles"); }
        }

        /// <summary>
        /// OpenFiles, OpenFilesInDefaultApplication and OpenPictureInDefaultApplication share
        /// leading words but are three independent keys. The shorter name is never used as a
        /// fallback for the longer ones.
        /// </summary>
        public static string OpenFilesInDefaultApplication
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenFilesInDefaultApplication"); }
        }

        public static string OpenPictureInDefaultApplication
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenPictureInDefaultApplication"); }
        }

        public static string OpenInMediaPlayer
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenInMediaPlayer"); }
        }

        /// <summary>
        /// DocumentList and EncryptedFileList pair with the Reading* terms below. Each is still
        /// fetched on its own, so a caller that shows a list and its progress text makes two
        /// separate lookups.
        /// </summary>
        public static string DocumentList
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DocumentList"); }
        }

        public static string EncryptedFileList
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EncryptedFileList"); }
        }

        public static string ReadingDocuments
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingDocuments"); }
        }

        public static string ReadingEncryptedFiles
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingEncryptedFiles"); }
        }

        /// <summary>
        /// The trailing "0" is part of the key "Properties_Terms_DecryptingFile0". The getter
        /// applies no string.Format, so any placeholder stored in the entry reaches the caller
        /// unfilled, and the caller must supply the value.
        /// </summary>
        public static string DecryptingFile0
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DecryptingFile0"); }
        }

        /// <summary>
        /// DecryptingFiles differs from DecryptingFile0 by its last character only: "s" versus "0".
        /// A one-character slip in either literal silently reads the neighbouring entry.
        /// </summary>
        public static string DecryptingFiles
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DecryptingFiles"); }
        }

        /// <summary>
        /// OpenPassword and UnprotectedFile return display text only. This class performs no
        /// password or protection check; it just maps each name to its key.
        /// </summary>
        public static string OpenPassword
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenPassword"); }
        }

        public static string UnprotectedFile
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnprotectedFile"); }
        }

        /// <summary>
        /// ChildCount and CommentCount return labels, not numbers. Any count shown beside them
        /// comes from elsewhere, because these getters take no arguments and return only the
        /// looked-up string.
        /// </summary>
        public static string ChildCount
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChildCount"); }
        }

        public static string CommentCount
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CommentCount"); }
        }

        /// <summary>
        /// CreatorId and CreatorName are distinct keys, as are LastModifierId and LastModifierName
        /// below. An Id term and a Name term are never derived from each other here.
        /// </summary>
        public static string CreatorId
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatorId"); }
        }

        public static string CreatorName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatorName"); }
        }

        public static string FolderId
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FolderId"); }
        }

        public static string LastModifierId
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastModifierId"); }
        }

        public static string LastModifierName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastModifierName"); }
        }

        public static string SharingLevel
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SharingLevel"); }
        }

        public static string ContentType
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ContentType"); }
        }

        /// <summary>
        /// Utc and Local variants, such as EditTimeUtc and EditTimeLocal, each have their own
        /// entry. This class does no time-zone conversion, so the two labels are independent
        /// strings that must be kept consistent by hand.
        /// </summary>
        public static string EditTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EditTimeUtc"); }
        }

        public static string EditTimeLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EditTimeLocal"); }
        }

        /// <summary>
        /// LastModifiedBy and LastModifierName read different keys,
        /// "Properties_Terms_LastModifiedBy" and "Properties_Terms_LastModifierName". Choosing one
        /// over the other picks a different resource entry.
        /// </summary>
        public static string LastModifiedBy
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastModifiedBy"); }
        }

        public static string LastViewedTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastViewedTimeUtc"); }
        }

        /// <summary>
        /// The key spells "Md5Checksum" with lowercase "d5". The getter returns a label only and
        /// computes no checksum.
        /// </summary>
        public static string Md5Checksum
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Md5Checksum"); }
        }

        public static string ModifiedByMeTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ModifiedByMeTimeUtc"); }
        }

        public static string PublishTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PublishTimeUtc"); }
        }

        public static string SuggestedFileName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SuggestedFileName"); }
        }

        public static string UpdateTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UpdateTimeUtc"); }
        }

        /// <summary>
        /// A Description term is a separate key beside its base term. UpdateTimeUtc reads
        /// "Properties_Terms_UpdateTimeUtc", and this getter reads the same key with "Description"
        /// appended, so editing one entry never affects the other.
        /// </summary>
        public static string UpdateTimeUtcDescription
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UpdateTimeUtcDescription"); }
        }

        /// <summary>
        /// FilesCount and FoldersCount are two lookups. A caller showing both pays for two helper
        /// calls, since neither value is stored after the first read.
        /// </summary>
        public static string FilesCount
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FilesCount"); }
        }

        public static string FolderName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FolderName"); }
        }

        public static string FoldersCount
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FoldersCount"); }
        }

        public static string FileSize
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileSize"); }
        }

        public static string AlternateTrackerUrls
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AlternateTrackerUrls"); }
        }

        /// <summary>
        /// IsFriend and Status are label lookups like the rest. The boolean-sounding name IsFriend
        /// still returns a string, not a bool.
        /// </summary>
        public static string IsFriend
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsFriend"); }
        }

        public static string Status
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Status"); }
        }

        public static string BccMailField
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BccMailField"); }
        }

        public static string LinkToProfilePhoto
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LinkToProfilePhoto"); }
        }

        public static string MessageEmailDocumentText
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageEmailDocumentText"); }
        }

        public static string UserEmail
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UserEmail"); }
        }

        /// <summary>
        /// Expired returns text only. Deciding whether something has expired is left entirely to
        /// the caller.
        /// </summary>
        public static string Expired
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Expired"); }
        }

        public static string TypedCount
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TypedCount"); }
        }

        /// <summary>
        /// VisitCount and VisitCountDescription form a base-plus-description pair. The second key
        /// is the first with "Description" appended: "Properties_Terms_VisitCount" versus
        /// "Properties_Terms_VisitCountDescription".
        /// </summary>
        public static string VisitCount
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VisitCount"); }
        }

        public static string VisitCountDescription
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VisitCountDescription"); }
        }

        public static string LastModifiedTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastModifiedTimeUtc"); }
        }

        public static string LastModifiedTimeLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastModifiedTimeLocal"); }
        }

        public static string Snippet
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Snippet"); }
        }

        /// <summary>
        /// No and Yes are plain two-word-free keys, "Properties_Terms_No" and
        /// "Properties_Terms_Yes". They are looked up separately from the NoUnderscore variant that
        /// follows.
        /// </summary>
        public static string No
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_No"); }
        }

        /// <summary>
        /// NoUnderscore is the one property whose key does not repeat its name. Its suffix is
        /// "No_Underscore", giving "Properties_Terms_No_Underscore". Any tool that builds or checks
        /// keys from property names must special-case this entry.
        /// </summary>
        public static string NoUnderscore
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_No_Underscore"); }
        }

        public static string Yes
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Yes"); }
        }

        /// <summary>
        /// The "0" at the end of GoingThroughFolder0 belongs to the key. Formatting of the returned
        /// text, if any is needed, happens after this getter returns.
        /// </summary>
        public static string GoingThroughFolder0
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoingThroughFolder0"); }
        }

        public static string Pages
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Pages"); }
        }

        public static string SystemFiles
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemFiles"); }
        }

        /// <summary>
        /// LDNetBiosName and NetBiosName are separate keys. The "LD" prefix is kept inside the
        /// literal rather than added at run time, so removing it would point at the other entry.
        /// </summary>
        public static string LDNetBiosName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDNetBiosName"); }
        }

        /// <summary>
        /// The "LN" prefix is likewise part of the key text. LNFileAccessTime reads
        /// "Properties_Terms_LNFileAccessTime" and shares no lookup with any unprefixed term.
        /// </summary>
        public static string LNFileAccessTime
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LNFileAccessTime"); }
        }

        public static string NetBiosName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetBiosName"); }
        }

        public static string ReadingSystemFiles
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingSystemFiles"); }
        }

        public static string SystemFilesList
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemFilesList"); }
        }

        public static string CloudServices
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudServices"); }
        }

        public static string P2P
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_P2P"); }
        }

        /// <summary>
        /// AreYouSureDeleteDataSource returns only the prompt text. Showing the prompt and acting
        /// on the answer happen outside this getter.
        /// </summary>
        public static string AreYouSureDeleteDataSource
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AreYouSureDeleteDataSource"); }
        }

        public static string Windows
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Windows"); }
        }

        public static string AccountIdOfTheUserVisitedThisSite
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccountIdOfTheUserVisitedThisSite"); }
        }

        /// <summary>
        /// The four DateLocal* cookie and site terms here are matched by four DateUtc* terms below,
        /// built from the same wording with "DateUtc" in place of "DateLocal". Nothing in code ties
        /// each pair together.
        /// </summary>
        public static string DateLocalWhenCookieExpires
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateLocalWhenCookieExpires"); }
        }

        public static string DateLocalWhenCookieWasModified
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateLocalWhenCookieWasModified"); }
        }

        public static string DateLocalWhenThisSiteWasFirstVisited
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateLocalWhenThisSiteWasFirstVisited"); }
        }

        public static string DateLocalWhenThisSiteWasLastVisited
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateLocalWhenThisSiteWasLastVisited"); }
        }

        /// <summary>
        /// This getter and the three after it mirror the DateLocal* group above. For example,
        /// DateLocalWhenCookieExpires pairs with DateUtcWhenCookieExpires, so editing one entry of
        /// a pair usually calls for editing its twin.
        /// </summary>
        public static string DateUtcWhenCookieExpires
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateUtcWhenCookieExpires"); }
        }

        public static string DateUtcWhenCookieWasModified
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateUtcWhenCookieWasModified"); }
        }

        public static string DateUtcWhenThisSiteWasFirstVisited
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateUtcWhenThisSiteWasFirstVisited"); }
        }

        public static string DateUtcWhenThisSiteWasLastVisited
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateUtcWhenThisSiteWasLastVisited"); }
        }

        /// <summary>
        /// ExpireDateLocal and ExpireDateUtc are separate from DateLocalWhenCookieExpires and
        /// DateUtcWhenCookieExpires. Four distinct keys exist for expiry wording, and changing one
        /// leaves the other three as they are.
        /// </summary>
        public static string ExpireDateLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExpireDateLocal"); }
        }

        public static string ExpireDateUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExpireDateUtc"); }
        }

        public static string FirstVisitTimeLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstVisitTimeLocal"); }
        }

        public static string FirstVisitTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FirstVisitTimeUtc"); }
        }

        public static string LastVisitTimeLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastVisitTimeLocal"); }
        }

        public static string LastVisitTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastVisitTimeUtc"); }
        }

        /// <summary>
        /// LastVisitTimeUtcDescription appends "Description" to the LastVisitTimeUtc key. The base
        /// label and its description text are therefore fetched and maintained independently.
        /// </summary>
        public static string LastVisitTimeUtcDescription
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastVisitTimeUtcDescription"); }
        }

        public static string ModifiedDateUtcDescription
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ModifiedDateUtcDescription"); }
        }

        public static string SynchronizationTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SynchronizationTimeUtc"); }
        }

        /// <summary>
        /// The ColumnHeader prefix is part of each of these keys. ColumnHeaderFileName, for
        /// instance, reads "Properties_Terms_ColumnHeaderFileName", which is a different entry from
        /// any term without the prefix.
        /// </summary>
        public static string ColumnHeaderFileCreationTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileCreationTimeUtc"); }
        }

        public static string ColumnHeaderFileCreationTimeLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileCreationTimeLocal"); }
        }

        public static string ColumnHeaderFileModificationTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileModificationTimeUtc"); }
        }

        public static string ColumnHeaderFileModificationTimeLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileModificationTimeLocal"); }
        }

        public static string ColumnHeaderFileName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderFileName"); }
        }

        /// <summary>
        /// ColumnHeaderIsAlive returns a header label, not a flag. The "Is" wording of the name
        /// does not change the return type, which is string like every property here.
        /// </summary>
        public static string ColumnHeaderIsAlive
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ColumnHeaderIsAlive"); }
        }

        /// <summary>
        /// LDDriveLabel and DriveLabel further down are two entries. The same holds for
        /// LDNewMacAddress and NewMacAddress, and for LDOriginMacAddress and OriginMacAddress: the
        /// prefixed and plain forms never share a key.
        /// </summary>
        public static string LDDriveLabel
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDDriveLabel"); }
        }

        public static string MostRecentRun
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MostRecentRun"); }
        }

        /// <summary>
        /// LDNewBootTime, LDNewMacAddress, LDOriginBootTime, LDOriginMacAddress and
        /// LDVolumeSerialNumber form one prefixed group. Each still performs its own lookup on
        /// every read.
        /// </summary>
        public static string LDNewBootTime
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDNewBootTime"); }
        }

        public static string LDNewMacAddress
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDNewMacAddress"); }
        }

        public static string LDOriginBootTime
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDOriginBootTime"); }
        }

        public static string LDOriginMacAddress
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDOriginMacAddress"); }
        }

        public static string LDVolumeSerialNumber
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LDVolumeSerialNumber"); }
        }

        public static string DriveLabel
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DriveLabel"); }
        }

        public static string LNFileModificationTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LNFileModificationTimeUtc"); }
        }

        /// <summary>
        /// LNNewBootTime is a third key beside LNNewBootTimeUtc and LNNewBootTimeLocal below.
        /// Choosing the unsuffixed property reads "Properties_Terms_LNNewBootTime", not either of
        /// the time-zone variants.
        /// </summary>
        public static string LNNewBootTime
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LNNewBootTime"); }
        }

        public static string NewMacAddress
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NewMacAddress"); }
        }

        public static string LNOriginBootTime
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LNOriginBootTime"); }
        }

        public static string OriginMacAddress
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OriginMacAddress"); }
        }

        public static string VolumeSerialNumber
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VolumeSerialNumber"); }
        }

        /// <summary>
        /// The key ends in uppercase "UTC", unlike the "Utc" used elsewhere in this class. The
        /// literal must keep that exact spelling to address the same entry.
        /// </summary>
        public static string MostRecentRunTimeUTC
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MostRecentRunTimeUTC"); }
        }

        public static string MostRecentRunTimeLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MostRecentRunTimeLocal"); }
        }

        public static string ExtractData
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractData"); }
        }

        public static string PleaseWait
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseWait"); }
        }

        /// <summary>
        /// RecipientSex and SenderSex return field labels only. No value for either field is
        /// produced here.
        /// </summary>
        public static string RecipientSex
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RecipientSex"); }
        }

        public static string SenderSex
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SenderSex"); }
        }

        public static string Thumbnails
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Thumbnails"); }
        }

        public static string VideoList
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VideoList"); }
        }

        public static string DatabaseWillBeCreatedInTheSelectedFolder
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DatabaseWillBeCreatedInTheSelectedFolder"); }
        }

        public static string OnlyCheckedProfilesWillBeCopied
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OnlyCheckedProfilesWillBeCopied"); }
        }

        public static string SelectProfilesToExport
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectProfilesToExport"); }
        }

        /// <summary>
        /// LNNewBootTimeUtc and LNNewBootTimeLocal, like the LNOriginBootTime pair after them,
        /// extend the unsuffixed LN keys above with "Utc" or "Local". That gives three keys per
        /// boot-time term.
        /// </summary>
        public static string LNNewBootTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LNNewBootTimeUtc"); }
        }

        public static string LNNewBootTimeLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LNNewBootTimeLocal"); }
        }

        public static string LNOriginBootTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LNOriginBootTimeUtc"); }
        }

        public static string LNOriginBootTimeLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LNOriginBootTimeLocal"); }
        }

        /// <summary>
        /// ACaseWithTheSameNameAlreadyExists and DuplicateCaseName are two entries. A caller
        /// showing both text and title for one condition makes two lookups.
        /// </summary>
        public static string ACaseWithTheSameNameAlreadyExists
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ACaseWithTheSameNameAlreadyExists"); }
        }

        public static string DuplicateCaseName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DuplicateCaseName"); }
        }

        /// <summary>
        /// The "0" in ExtractingDataAt0MbSec is key text. Any rate value shown with it must be
        /// inserted by the caller, since the getter returns the stored string as is.
        /// </summary>
        public static string ExtractingDataAt0MbSec
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingDataAt0MbSec"); }
        }

        public static string LoadingCase
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LoadingCase"); }
        }

        public static string RerunTheProductToApplyChanges
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RerunTheProductToApplyChanges"); }
        }

        public static string Mails
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Mails"); }
        }

        public static string VideoKeyFrames
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VideoKeyFrames"); }
        }

        public static string ExtractedDataWillBeLost
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractedDataWillBeLost"); }
        }

        /// <summary>
        /// The trailing "X" stays as written in the key "Properties_Terms_CopyAttachmentsToX". No
        /// substitution happens in this class.
        /// </summary>
        public static string CopyAttachmentsToX
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyAttachmentsToX"); }
        }

        public static string EmbeddedFilesTitle
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmbeddedFilesTitle"); }
        }

        /// <summary>
        /// UACounter, UAFocusCounter and UAFocusTime keep the "UA" prefix inside their keys, and
        /// each maps to its own entry.
        /// </summary>
        public static string UACounter
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UACounter"); }
        }

        public static string UAFocusCounter
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UAFocusCounter"); }
        }

        public static string UAFocusTime
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UAFocusTime"); }
        }

        public static string Timeline
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Timeline"); }
        }

        public static string EventType
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventType"); }
        }

        public static string TimeZoneBias
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeZoneBias"); }
        }

        /// <summary>
        /// TimeZoneDayLightBias spells "DayLight" with a capital L in both the name and the key.
        /// The literal must match that casing to address the same entry.
        /// </summary>
        public static string TimeZoneDayLightBias
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeZoneDayLightBias"); }
        }

        public static string TimeZoneKeyName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeZoneKeyName"); }
        }

        public static string TimeLocal
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeLocal"); }
        }

        /// <summary>
        /// TimeLocalDescription and TimeUtcDescription sit beside TimeLocal and TimeUtc as separate
        /// keys. That gives four entries, one per label and one per description.
        /// </summary>
        public static string TimeLocalDescription
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeLocalDescription"); }
        }

        public static string TimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeUtc"); }
        }

        public static string TimeUtcDescription
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeUtcDescription"); }
        }

        public static string IsDeleted
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsDeleted"); }
        }

        public static string IsTheGeolocationDataDeleted
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsTheGeolocationDataDeleted"); }
        }

        /// <summary>
        /// The key spells "SQLite" with this exact casing, as does the
        /// TheFileIsNotAValidSQLiteDatabase key further down. Both return text only and open no
        /// database.
        /// </summary>
        public static string SQLiteViewer
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SQLiteViewer"); }
        }

        /// <summary>
        /// DateUtcWhenCookieCreated follows the DateUtcWhen* naming of the cookie group above but
        /// reads its own key "Properties_Terms_DateUtcWhenCookieCreated".
        /// </summary>
        public static string DateUtcWhenCookieCreated
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DateUtcWhenCookieCreated"); }
        }

        public static string AppStartupData
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AppStartupData"); }
        }

        public static string NetworkCardDescription
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NetworkCardDescription"); }
        }

        public static string ServiceName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ServiceName"); }
        }

        public static string UsbDeviceFriendlyName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsbDeviceFriendlyName"); }
        }

        public static string UsbDeviceHardwareId
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsbDeviceHardwareId"); }
        }

        public static string AcrobatReaderRecentDoc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcrobatReaderRecentDoc"); }
        }

        public static string MsnDefaultMemberName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MsnDefaultMemberName"); }
        }

        public static string MsnLastMemberName
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MsnLastMemberName"); }
        }

        /// <summary>
        /// CannotConnectToServer and the version messages that follow return text only. This class
        /// makes no network call and compares no versions; it just maps each name to its key.
        /// </summary>
        public static string CannotConnectToServer
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CannotConnectToServer"); }
        }

        public static string YouAreUsingTheMostRecentVersion
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YouAreUsingTheMostRecentVersion"); }
        }

        /// <summary>
        /// The "0To1" in Time0To1 is part of the key "Properties_Terms_Time0To1". Any values meant
        /// to go into the returned text are supplied by the caller after the lookup.
        /// </summary>
        public static string Time0To1
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Time0To1"); }
        }

        /// <summary>
        /// The key repeats this long property name in full. Because it is the longest literal here,
        /// a typo is easiest to miss, and a mistake only shows at run time.
        /// </summary>
        public static string ThereIsAnUpdateAvailableLatestVersionYouHaveVersion
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ThereIsAnUpdateAvailableLatestVersionYouHaveVersion"); }
        }

        public static string AccessCount
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccessCount"); }
        }

        public static string ChatParticipants
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChatParticipants"); }
        }

        public static string Login
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Login"); }
        }

        public static string MessageSentOrReceived
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MessageSentOrReceived"); }
        }

        public static string ExtractingBackupFromArchive
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingBackupFromArchive"); }
        }

        /// <summary>
        /// The "0" closing ExportingEvidenceReaderDataTo0 is key text. The destination shown to the
        /// user has to be filled in by the caller.
        /// </summary>
        public static string ExportingEvidenceReaderDataTo0
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExportingEvidenceReaderDataTo0"); }
        }

        public static string LastAccessedTimeUtc
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LastAccessedTimeUtc"); }
        }

        public static string RegistryViewer
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RegistryViewer"); }
        }

        public static string EventLocation
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventLocation"); }
        }

        public static string EventOrganizer
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventOrganizer"); }
        }

        public static string EventRecurrence
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EventRecurrence"); }
        }

        public static string ImageFilterOpenFile
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImageFilterOpenFile"); }
        }

        /// <summary>
        /// NewVersionAvailable and NoUpdatesAvailable are separate entries from
        /// YouAreUsingTheMostRecentVersion and ThereIsAnUpdateAvailableLatestVersionYouHaveVersion
        /// above. Update wording is spread over four keys.
        /// </summary>
        public static string NewVersionAvailable
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NewVersionAvailable"); }
        }

        public static string NoUpdatesAvailable
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoUpdatesAvailable"); }
        }

        public static string FileNotFound
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FileNotFound"); }
        }

        public static string TheFileIsNotAValidSQLiteDatabase
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TheFileIsNotAValidSQLiteDatabase"); }
        }

        /// <summary>
        /// From here on, each key ends in "Property", so ApplicationNameProperty reads
        /// "Properties_Terms_ApplicationNameProperty". The suffix is part of the literal, not added
        /// at run time.
        /// </summary>
        public static string ApplicationNameProperty
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ApplicationNameProperty"); }
        }

        public static string AuthorProperty
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AuthorProperty"); }
        }

        public static string CommentsProperty
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CommentsProperty"); }
        }

        public static string CompanyProperty
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CompanyProperty"); }
        }

        public static string CreateDateTimeUtcProperty
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreateDateTimeUtcProperty"); }
        }

        public static string CreatorProperty
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatorProperty"); }
        }

        public static string DescriptionProperty
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DescriptionProperty"); }
        }

        /// <summary>
        /// DetectorsResultProperty uses "Detectors" in the plural in both name and key. Changing
        /// the spelling in one place only would break the match.
        /// </summary>
        public static string DetectorsResultProperty
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DetectorsResultProperty"); }
        }

        public static string DirectoryNameProperty
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DirectoryNameProperty"); }
        }

        public static string DocumentStatisticProperty
        {
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DocumentStatisticProperty"); }
        }

        public static string EditingCyclesProperty
        {
            // EditingCyclesProperty follows the same rule as every getter above: one literal key,
            // one helper call per read, and the result returned untouched.
            get { return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EditingCyclesProperty"); }
        }
    }
}
