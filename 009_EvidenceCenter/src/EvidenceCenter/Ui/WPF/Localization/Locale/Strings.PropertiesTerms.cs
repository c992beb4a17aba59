/*
 * Exposes UI texts as static string properties. Each property passes one hard-coded resource key
 * to LocalizationHelper.GetLocalizedStringResource and returns whatever that call yields,
 * unchanged. Data moves one way: a caller reads a property, the getter supplies its key, and the
 * helper's result comes straight back. No fields are kept and nothing is cached or initialized, so
 * calls can come in any order. Every read asks the helper again, so a later read reflects the
 * helper's answer at that moment. Every key in the class starts with the prefix
 * "Properties_Terms_".
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    public static partial class PropertiesTerms {
        /// <summary>
        /// Each key is the prefix "Properties_Terms_" followed by a suffix. Here the suffix
        /// "Hiking" gives "Properties_Terms_Hiking". Most getters use their own property name as
        /// the suffix, but several below do not, so read the literal rather than infer it.
        /// </summary>
        public static string Hiking {
            get {
                // The key is a plain string literal, not built with nameof, so the compiler cannot
                // tie it to the property name. Renaming the property leaves the lookup as it was.
                // Renaming the resource entry requires this literal to be edited in the same
                // change.
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Hiking");
            }
        }
        /// <summary>
        /// Getters are independent. HorsebackRiding neither reads nor affects Hiking or any other
        /// member. The order of members in the class has no bearing on which text is returned.
        /// </summary>
        public static string HorsebackRiding {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HorsebackRiding");
            }
        }
        public static string IceClimbing {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IceClimbing");
            }
        }
        public static string MountainBiking {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MountainBiking");
            }
        }
        /// <summary>
        /// Mountaineering and MountainBiking share a stem, but their keys differ after
        /// "Properties_Terms_Mountain", so each getter reaches a separate resource entry. When
        /// copying a getter to add a term, change both the property name and the literal, or two
        /// properties will return the same entry.
        /// </summary>
        public static string Mountaineering {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Mountaineering");
            }
        }
        public static string NatureTrip {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NatureTrip");
            }
        }
        /// <summary>
        /// Each read makes a fresh helper call, because nothing is stored in a field. A binding
        /// that reads OffRoadDriving three times makes three calls. If the helper's answer for this
        /// key changes between reads, the later read returns the newer text.
        /// </summary>
        public static string OffRoadDriving {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OffRoadDriving");
            }
        }
        public static string PaddleSport {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PaddleSport");
            }
        }
        public static string RailTrail {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RailTrail");
            }
        }
        public static string RoadBiking {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RoadBiking");
            }
        }
        public static string RockClimbing {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RockClimbing");
            }
        }
        public static string ScenicDriving {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ScenicDriving");
            }
        }
        public static string SeaKayaking {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SeaKayaking");
            }
        }
        public static string Skiing {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Skiing");
            }
        }
        public static string Snowboarding {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Snowboarding");
            }
        }
        public static string Snowshoeing {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Snowshoeing");
            }
        }
        public static string Surfing {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Surfing");
            }
        }
        public static string TrailRunning {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TrailRunning");
            }
        }
        public static string ViaFerrata {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ViaFerrata");
            }
        }
        /// <summary>
        /// Walking and the terms around it map name for name onto their keys: the suffix equals the
        /// property name, with no separator inserted. KeystoreKeyColon, AccessKeyIdUnderscore and
        /// AccessKeyUnderscore break this pattern.
        /// </summary>
        public static string Walking {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Walking");
            }
        }
        public static string WhitewaterKayaking {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WhitewaterKayaking");
            }
        }
        /// <summary>
        /// From here on the names are no longer activity words, but the getter shape is identical.
        /// The kind of text has no effect on how it is fetched.
        /// </summary>
        public static string EnterSignalKey {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterSignalKey");
            }
        }
        /// <summary>
        /// This getter does not follow the name-for-name pattern. Prefix plus property name would
        /// give "Properties_Terms_KeystoreKeyColon", but the literal is
        /// "Properties_Terms_KeystoreKey_Colon", with an underscore before Colon. Generating keys
        /// from property names would miss this entry.
        /// </summary>
        public static string KeystoreKeyColon {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeystoreKey_Colon");
            }
        }
        /// <summary>
        /// SaveMediaFiles and SaveMediaFilesTooltip fetch two separate entries. A control that
        /// shows both texts reads both properties, and editing one resource leaves the other's text
        /// unchanged.
        /// </summary>
        public static string SaveMediaFiles {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SaveMediaFiles");
            }
        }
        public static string SaveMediaFilesTooltip {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SaveMediaFilesTooltip");
            }
        }
        /// <summary>
        /// TableauDuplicate and TableauLogical are matched further down by TableauDuplicateTaskName
        /// and TableauLogicalTaskName. Each of the four has its own key, so no TaskName text is
        /// derived from the shorter term.
        /// </summary>
        public static string TableauDuplicate {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TableauDuplicate");
            }
        }
        public static string TableauLogical {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TableauLogical");
            }
        }
        public static string TableauDuplicateTaskName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TableauDuplicateTaskName");
            }
        }
        public static string TableauLogicalTaskName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TableauLogicalTaskName");
            }
        }
        /// <summary>
        /// The property name and the key suffix match character for character. Only the literal
        /// reaches the helper, so renaming the property does not change which entry is read.
        /// </summary>
        public static string IpAddresIsIncorrect {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IpAddresIsIncorrect");
            }
        }
        /// <summary>
        /// Several terms come as a short text plus a matching Description text, for example
        /// ComPortIsIncorrect and ComPortIsIncorrectDescription. The class enforces no pairing: a
        /// caller that needs both must read both, and one key existing says nothing about the
        /// other.
        /// </summary>
        public static string ComPortIsIncorrect {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ComPortIsIncorrect");
            }
        }
        public static string ComPortIsIncorrectDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ComPortIsIncorrectDescription");
            }
        }
        public static string SimCardIsBlocked {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SimCardIsBlocked");
            }
        }
        public static string SimCardIsBlockedDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SimCardIsBlockedDescription");
            }
        }
        /// <summary>
        /// PinCodeIsIncorrect, PukCodeIsIncorrect and their Description entries are four separate
        /// lookups. The getters neither check any code nor decide which message applies; that
        /// choice is made wherever these properties are read.
        /// </summary>
        public static string PinCodeIsIncorrect {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PinCodeIsIncorrect");
            }
        }
        public static string PinCodeIsIncorrectDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PinCodeIsIncorrectDescription");
            }
        }
        public static string PukCodeIsIncorrect {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PukCodeIsIncorrect");
            }
        }
        public static string PukCodeIsIncorrectDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PukCodeIsIncorrectDescription");
            }
        }
        /// <summary>
        /// This Description getter is placed away from IpAddresIsIncorrect. Its position in the
        /// class does not matter, because the lookup depends only on the literal
        /// "Properties_Terms_IpAddresIsIncorrectDescription".
        /// </summary>
        public static string IpAddresIsIncorrectDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IpAddresIsIncorrectDescription");
            }
        }
        public static string TableauDeviceIsNotFound {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TableauDeviceIsNotFound");
            }
        }
        public static string TableauDeviceIsNotFoundDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TableauDeviceIsNotFoundDescription");
            }
        }
        /// <summary>
        /// ConnectingToDevice, ConnectingToSimReader and ConnectingToAndroidModem only return text.
        /// None of them starts, waits on or reports a connection, so reading them has no side
        /// effect beyond the helper call.
        /// </summary>
        public static string ConnectingToDevice {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectingToDevice");
            }
        }
        public static string ConnectingToSimReader {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectingToSimReader");
            }
        }
        public static string ConnectingToAndroidModem {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectingToAndroidModem");
            }
        }
        /// <summary>
        /// ValidationPinCode and ValidationPukCode return text only. No code is checked in this
        /// getter or the next one.
        /// </summary>
        public static string ValidationPinCode {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ValidationPinCode");
            }
        }
        public static string ValidationPukCode {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ValidationPukCode");
            }
        }
        /// <summary>
        /// The getter does not look at any username. It returns the same stored text whether or not
        /// a field is empty, so the emptiness test belongs to the caller.
        /// </summary>
        public static string UsernameIsEmpty {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsernameIsEmpty");
            }
        }
        public static string UsernameIsEmptyDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsernameIsEmptyDescription");
            }
        }
        public static string UsernameOrPasswordIsIncorrect {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsernameOrPasswordIsIncorrect");
            }
        }
        public static string UsernameOrPasswordIsIncorrectDescription {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UsernameOrPasswordIsIncorrectDescription");
            }
        }
        public static string AuthorizingToDevice {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AuthorizingToDevice");
            }
        }
        public static string SharedFolder {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SharedFolder");
            }
        }
        /// <summary>
        /// LicensedTo and LicensedTo0 are distinct keys that differ by the trailing 0, so they
        /// reach different entries. Neither getter formats a string, so the stored text reaches the
        /// caller exactly as the helper returns it.
        /// </summary>
        public static string LicensedTo {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LicensedTo");
            }
        }
        public static string LicensedTo0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LicensedTo0");
            }
        }
        /// <summary>
        /// SupportExpiration and SupportExpiration0 are split the same way as the LicensedTo pair:
        /// two literals, two lookups. The helper receives nothing beyond the key.
        /// </summary>
        public static string SupportExpiration {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportExpiration");
            }
        }
        public static string SupportExpiration0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SupportExpiration0");
            }
        }
        public static string OperatingSystem {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OperatingSystem");
            }
        }
        /// <summary>
        /// Here the word Underscore is part of the suffix with no separator, giving
        /// "Properties_Terms_ShowOnlyDeletedFilesUnderscore". AccessKeyIdUnderscore works
        /// differently: its key is "Properties_Terms_AccessKeyId_Underscore". A single rule cannot
        /// produce both.
        /// </summary>
        public static string ShowOnlyDeletedFilesUnderscore {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnlyDeletedFilesUnderscore");
            }
        }
        /// <summary>
        /// This key is the one above without the word Underscore. The two are separate entries, so
        /// changing one text does not change the other.
        /// </summary>
        public static string ShowOnlyDeletedFiles {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ShowOnlyDeletedFiles");
            }
        }
        public static string WebSessions {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_WebSessions");
            }
        }
        public static string ExtractingCalls {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExtractingCalls");
            }
        }
        /// <summary>
        /// Despite its name, this getter sets nothing. Like every member here it is a read-only
        /// property with no setter, so callers can only read the text.
        /// </summary>
        public static string SetTelegramPassword {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SetTelegramPassword");
            }
        }
        /// <summary>
        /// UnreachableDeviceError and UnreachableDeviceErrorSuggestion are separate texts. A
        /// message that shows an error together with its suggestion has to read both properties.
        /// </summary>
        public static string UnreachableDeviceError {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnreachableDeviceError");
            }
        }
        public static string UnreachableDeviceErrorSuggestion {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnreachableDeviceErrorSuggestion");
            }
        }
        /// <summary>
        /// DisconnectIosDevice through ConnectDeviceToPc are one lookup each. The order in which
        /// they are shown is up to callers, since the class imposes no order of reads.
        /// </summary>
        public static string DisconnectIosDevice {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DisconnectIosDevice");
            }
        }
        public static string GoToSettings {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GoToSettings");
            }
        }
        public static string OpenPhotos {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpenPhotos");
            }
        }
        public static string ChangeTransferToPcOption {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChangeTransferToPcOption");
            }
        }
        public static string ConnectDeviceToPc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectDeviceToPc");
            }
        }
        public static string RepeatAcquisition {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_RepeatAcquisition");
            }
        }
        /// <summary>
        /// LocalTimeWasCalculated0 and LocalTimeWasCalculated01 have keys that differ only by a
        /// trailing "1". Changing either suffix by one character can select the other entry, and
        /// both literals are valid keys.
        /// </summary>
        public static string LocalTimeWasCalculated0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LocalTimeWasCalculated0");
            }
        }
        public static string LocalTimeWasCalculated01 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LocalTimeWasCalculated01");
            }
        }
        public static string ObtainingIosInfo {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ObtainingIosInfo");
            }
        }
        /// <summary>
        /// The getter takes no path argument, so BerIsNotFoundAtPath0 returns the same stored text
        /// on every read. BerIsNotFound below is a separate entry, not a shortened form of this
        /// one.
        /// </summary>
        public static string BerIsNotFoundAtPath0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BerIsNotFoundAtPath0");
            }
        }
        public static string BerIsNotFound {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BerIsNotFound");
            }
        }
        /// <summary>
        /// Saving and applying have parallel keys. CannotSaveAnEmptyFilter goes with
        /// FillInAtLeastOneCriterionBeforeSavingFilter, and CannotApplyAnEmptyFilter with
        /// FillInAtLeastOneCriterionBeforeApplyingFilter. That makes four independent lookups, and
        /// no filter is inspected here.
        /// </summary>
        public static string CannotSaveAnEmptyFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CannotSaveAnEmptyFilter");
            }
        }
        public static string FillInAtLeastOneCriterionBeforeSavingFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FillInAtLeastOneCriterionBeforeSavingFilter");
            }
        }
        public static string CannotApplyAnEmptyFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CannotApplyAnEmptyFilter");
            }
        }
        public static string FillInAtLeastOneCriterionBeforeApplyingFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_FillInAtLeastOneCriterionBeforeApplyingFilter");
            }
        }
        /// <summary>
        /// This returns label text only. No token value passes through this class, because the
        /// getter's only input is its constant key.
        /// </summary>
        public static string AuthorizationToken {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AuthorizationToken");
            }
        }
        /// <summary>
        /// LivePhoto through TimeLapseVideo are plain name-for-key lookups. The class has no table
        /// or enum linking them to other values, so callers must choose which property fits a given
        /// item.
        /// </summary>
        public static string LivePhoto {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_LivePhoto");
            }
        }
        public static string Photo {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Photo");
            }
        }
        public static string SlowMoVideo {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SlowMoVideo");
            }
        }
        public static string SpringBoardScreenshot {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SpringBoardScreenshot");
            }
        }
        public static string StillPhoto {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_StillPhoto");
            }
        }
        public static string TimeLapseVideo {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_TimeLapseVideo");
            }
        }
        public static string PhotoLibrary {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhotoLibrary");
            }
        }
        public static string SharedAlbum {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SharedAlbum");
            }
        }
        /// <summary>
        /// NativeBackCamera and NativeFrontCamera differ only in the middle word of their keys.
        /// Each is its own entry, and there is no shared fallback text.
        /// </summary>
        public static string NativeBackCamera {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NativeBackCamera");
            }
        }
        public static string CloudOther {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CloudOther");
            }
        }
        public static string NativeApp {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NativeApp");
            }
        }
        public static string NativeFrontCamera {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NativeFrontCamera");
            }
        }
        public static string ThirdPartyApp {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ThirdPartyApp");
            }
        }
        /// <summary>
        /// AddedTimeUtc and AddedTimeLocal return labels only. No time is converted here; the UTC
        /// and local distinction exists only in the two separate keys.
        /// </summary>
        public static string AddedTimeUtc {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddedTimeUtc");
            }
        }
        public static string AddedTimeLocal {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AddedTimeLocal");
            }
        }
        public static string CreatorApp {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CreatorApp");
            }
        }
        /// <summary>
        /// IsFavorite and IsEdited are string properties despite the Is prefix. They return text,
        /// not a bool, so they cannot be tested as flags.
        /// </summary>
        public static string IsFavorite {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsFavorite");
            }
        }
        public static string IsEdited {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsEdited");
            }
        }
        public static string PhotosType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhotosType");
            }
        }
        public static string VisibilityState {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VisibilityState");
            }
        }
        public static string PhotoImportSource {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PhotoImportSource");
            }
        }
        public static string EditorApp {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EditorApp");
            }
        }
        public static string DependenciesAreNotInstalled {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DependenciesAreNotInstalled");
            }
        }
        /// <summary>
        /// The Title text and the message text are separate entries read by separate getters. A
        /// caller that needs both makes two helper calls, one per key.
        /// </summary>
        public static string BackupEncryptedByPasswordMessageTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BackupEncryptedByPasswordMessageTitle");
            }
        }
        public static string BackupEncryptedByPasswordMessage {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BackupEncryptedByPasswordMessage");
            }
        }
        /// <summary>
        /// This returns text only; nothing in the getter checks any label for emptiness.
        /// </summary>
        public static string PleaseEnterNoEmptyLabel {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PleaseEnterNoEmptyLabel");
            }
        }
        /// <summary>
        /// Reading this property deletes nothing and asks nothing. It returns the stored text, and
        /// any confirmation step belongs to the code that shows it.
        /// </summary>
        public static string AreYouSureDeleteCheckedHashsets {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AreYouSureDeleteCheckedHashsets");
            }
        }
        /// <summary>
        /// Region and bucket are two separate labels. The getter makes no network call; its only
        /// work is the helper lookup.
        /// </summary>
        public static string AmazonS3Region {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AmazonS3Region");
            }
        }
        public static string AmazonS3Bucket {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AmazonS3Bucket");
            }
        }
        public static string EnterAmazonCredentials {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterAmazonCredentials");
            }
        }
        public static string AmazonCredentials {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AmazonCredentials");
            }
        }
        public static string SelectDataSourceType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectDataSourceType");
            }
        }
        /// <summary>
        /// Prefix plus property name would give "Properties_Terms_AccessKeyIdUnderscore", but the
        /// literal inserts an underscore: "Properties_Terms_AccessKeyId_Underscore". Generating
        /// keys from property names would miss this entry.
        /// </summary>
        public static string AccessKeyIdUnderscore {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccessKeyId_Underscore");
            }
        }
        /// <summary>
        /// This has the same shape as AccessKeyIdUnderscore. The key is
        /// "Properties_Terms_AccessKey_Underscore", with an underscore before Underscore, unlike
        /// ShowOnlyDeletedFilesUnderscore.
        /// </summary>
        public static string AccessKeyUnderscore {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccessKey_Underscore");
            }
        }
        public static string ConnectingToServer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectingToServer");
            }
        }
        /// <summary>
        /// ConnectionError and NoInternetConnection involve no network check in this class. Each
        /// returns fixed text for its key.
        /// </summary>
        public static string ConnectionError {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ConnectionError");
            }
        }
        public static string NoInternetConnection {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NoInternetConnection");
            }
        }
        /// <summary>
        /// InvalidAwsAccessKeyId and InvalidAwsAccessKey follow the plain pattern: the suffix
        /// equals the property name with no inserted separator. The AccessKey labels above do not
        /// follow it.
        /// </summary>
        public static string InvalidAwsAccessKeyId {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InvalidAwsAccessKeyId");
            }
        }
        public static string InvalidAwsAccessKey {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_InvalidAwsAccessKey");
            }
        }
        public static string SelectImageFromAmazonS3Bucket {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectImageFromAmazonS3Bucket");
            }
        }
        public static string SamsungNotes {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SamsungNotes");
            }
        }
        public static string OpeningPicture {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_OpeningPicture");
            }
        }
        /// <summary>
        /// The folder and file variants are two keys. The getter opens no browser and selects
        /// nothing.
        /// </summary>
        public static string EmbeddedFileBrowserPleaseSelectFolder {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmbeddedFileBrowserPleaseSelectFolder");
            }
        }
        public static string EmbeddedFileBrowserPleaseSelectFile {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EmbeddedFileBrowserPleaseSelectFile");
            }
        }
        /// <summary>
        /// Blocked, AnsweredExternally, Mms and Imessage use the same lookup shape. Their keys copy
        /// the exact casing of the names, for example "Properties_Terms_Imessage", and this class
        /// does no case normalization.
        /// </summary>
        public static string Blocked {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Blocked");
            }
        }
        public static string AnsweredExternally {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AnsweredExternally");
            }
        }
        public static string Mms {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Mms");
            }
        }
        public static string Imessage {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Imessage");
            }
        }
        /// <summary>
        /// GeoFences is plural while GeoFenceCreationTime uses the singular stem, in both names and
        /// keys. The literals in this group therefore cannot be built from one shared stem.
        /// </summary>
        public static string GeoFences {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GeoFences");
            }
        }
        public static string MonitoringType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MonitoringType");
            }
        }
        /// <summary>
        /// EnterMonitor, ExitMonitor and EnterOrExitMonitor are three separate entries. The
        /// combined text is read from its own key, not built from the other two.
        /// </summary>
        public static string EnterMonitor {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterMonitor");
            }
        }
        public static string ExitMonitor {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExitMonitor");
            }
        }
        public static string EnterOrExitMonitor {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterOrExitMonitor");
            }
        }
        public static string DoNotDisturbMonitor {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DoNotDisturbMonitor");
            }
        }
        public static string GeoFenceCreationTime {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_GeoFenceCreationTime");
            }
        }
        /// <summary>
        /// The 0 sits in the middle of the name in both AcquireSimCardVia0Port and
        /// AcquiringSimCardVia0Port. The getters pass no port value, so any substitution is done by
        /// the code that reads them.
        /// </summary>
        public static string AcquireSimCardVia0Port {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquireSimCardVia0Port");
            }
        }
        public static string AcquiringSimCardVia0Port {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquiringSimCardVia0Port");
            }
        }
        public static string ErrorActivatingLicenseOnline {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ErrorActivatingLicenseOnline");
            }
        }
        public static string CopyProperties {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CopyProperties");
            }
        }
        /// <summary>
        /// AcquireDate through UfdVersion are labels. No date, system or tool name is computed
        /// here; each getter returns only the text stored under its key.
        /// </summary>
        public static string AcquireDate {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquireDate");
            }
        }
        public static string AcquireOperatingSystem {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquireOperatingSystem");
            }
        }
        public static string AcquisitionToolName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AcquisitionToolName");
            }
        }
        public static string ExaminerName {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ExaminerName");
            }
        }
        public static string UfdVersion {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UfdVersion");
            }
        }
        public static string AccountTwoStepVerification {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AccountTwoStepVerification");
            }
        }
        public static string SoftwareVersionProperty {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SoftwareVersionProperty");
            }
        }
        public static string ImportingFiles {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingFiles");
            }
        }
        /// <summary>
        /// Udid is mixed case, while IMEI, ICCID and IMSI below are upper case. Each literal copies
        /// its property's casing exactly, so edits must keep the casing used by the resource entry.
        /// </summary>
        public static string Udid {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Udid");
            }
        }
        /// <summary>
        /// The Title entry and the EnterVerificationCodeTelegram entry are fetched separately. No
        /// verification code is read or checked here.
        /// </summary>
        public static string EnterVerificationCodeTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterVerificationCodeTitle");
            }
        }
        public static string EnterVerificationCodeTelegram {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_EnterVerificationCodeTelegram");
            }
        }
        public static string IMEI {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IMEI");
            }
        }
        public static string ICCID {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ICCID");
            }
        }
        public static string IMSI {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IMSI");
            }
        }
        /// <summary>
        /// KernelBase through PeTimeDateStamp are labels only; none of them reads or parses any
        /// value. Each has its own key copying the property name, for example
        /// "Properties_Terms_KdDebuggerDataBlock".
        /// </summary>
        public static string KernelBase {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KernelBase");
            }
        }
        public static string Dtb {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Dtb");
            }
        }
        public static string Is64Bit {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Is64Bit");
            }
        }
        public static string IsPae {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_IsPae");
            }
        }
        public static string KdDebuggerDataBlock {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KdDebuggerDataBlock");
            }
        }
        public static string NtBuildLab {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NtBuildLab");
            }
        }
        public static string KdVersionBlock {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KdVersionBlock");
            }
        }
        public static string MajorMinor {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MajorMinor");
            }
        }
        public static string MachineType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MachineType");
            }
        }
        public static string KeNumberProcessors {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_KeNumberProcessors");
            }
        }
        public static string SystemTime {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SystemTime");
            }
        }
        public static string NtSystemRoot {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NtSystemRoot");
            }
        }
        public static string NtProductType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NtProductType");
            }
        }
        /// <summary>
        /// Major and minor versions have separate keys, both in this Nt pair and in the Pe pair
        /// below. The MajorMinor term above is its own entry, not a join of these.
        /// </summary>
        public static string NtMajorVersion {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NtMajorVersion");
            }
        }
        public static string NtMinorVersion {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_NtMinorVersion");
            }
        }
        public static string PeMajorOperatingSystemVersion {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PeMajorOperatingSystemVersion");
            }
        }
        public static string PeMinorOperatingSystemVersion {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PeMinorOperatingSystemVersion");
            }
        }
        public static string PeMachine {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PeMachine");
            }
        }
        public static string PeTimeDateStamp {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_PeTimeDateStamp");
            }
        }
        public static string DeviceData {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_DeviceData");
            }
        }
        public static string ImportingPasswords {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ImportingPasswords");
            }
        }
        /// <summary>
        /// MediaType, MediaFlags, CompressionLevel and CompressionFlags return label text. These
        /// getters hold no numeric level or flag value and decode none.
        /// </summary>
        public static string MediaType {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MediaType");
            }
        }
        public static string MediaFlags {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_MediaFlags");
            }
        }
        public static string CompressionLevel {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CompressionLevel");
            }
        }
        public static string CompressionFlags {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CompressionFlags");
            }
        }
        public static string ReadingTables {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingTables");
            }
        }
        public static string SqliteColumns {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SqliteColumns");
            }
        }
        public static string HuaweiCloudLogin {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_HuaweiCloudLogin");
            }
        }
        public static string ChooseMicrosoft365VerificationMethod {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ChooseMicrosoft365VerificationMethod");
            }
        }
        public static string AvailableVerificationMethods {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_AvailableVerificationMethods");
            }
        }
        public static string ReadingJournalPages {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_ReadingJournalPages");
            }
        }
        /// <summary>
        /// Compressing0 takes no argument and returns the same stored text on each read. Filling in
        /// any name or count is left to the caller.
        /// </summary>
        public static string Compressing0 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Compressing0");
            }
        }
        /// <summary>
        /// This getter and CheckingSelectedFile neither run nor check any file; they only fetch
        /// text. Reading them cannot fail because of a file's contents.
        /// </summary>
        public static string SelectedFileCannotBeRunCorrectly {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SelectedFileCannotBeRunCorrectly");
            }
        }
        public static string CheckingSelectedFile {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_CheckingSelectedFile");
            }
        }
        public static string UnsupportedVolatilityVersionIsSelected {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_UnsupportedVolatilityVersionIsSelected");
            }
        }
        public static string Python36NotFound {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Python36NotFound");
            }
        }
        /// <summary>
        /// The three FileOpenFilter getters return the stored text unchanged. Any structure a
        /// consumer expects inside that text must already be in the resource, because nothing here
        /// builds or checks it.
        /// </summary>
        public static string VolatilityScriptFileOpenFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_VolatilityScriptFileOpenFilter");
            }
        }
        public static string BluetoothDataTransfer {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_BluetoothDataTransfer");
            }
        }
        /// <summary>
        /// Yara and YaraFileOpenFilter are independent keys, as are Sigma and SigmaFileOpenFilter
        /// below. A term and its filter text do not share an entry.
        /// </summary>
        public static string Yara {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Yara");
            }
        }
        public static string YaraFileOpenFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_YaraFileOpenFilter");
            }
        }
        public static string Sigma {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_Sigma");
            }
        }
        /// <summary>
        /// This is the last getter of the class. A term added after it needs its own getter, a new
        /// literal under the "Properties_Terms_" prefix, and a resource entry with exactly that
        /// key.
        /// </summary>
        public static string SigmaFileOpenFilter {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Properties_Terms_SigmaFileOpenFilter");
            }
        }
    }
}
