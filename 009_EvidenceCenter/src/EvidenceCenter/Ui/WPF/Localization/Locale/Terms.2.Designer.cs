namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static class HexViewerTerms
    {
        public static string SelectionMenuHeader => LocalizationHelper.GetLocalizedStringResource("SelectionMenuHeader");
        public static string GotoSelectionStartCommandHeader => LocalizationHelper.GetLocalizedStringResource("GotoSelectionStartCommandHeader");
        public static string GotoSelectionEndCommandHeader => LocalizationHelper.GetLocalizedStringResource("GotoSelectionEndCommandHeader");
        public static string SelectAllCommandHeader => LocalizationHelper.GetLocalizedStringResource("SelectAllCommandHeader");
        public static string SelectBlockCommandHeader => LocalizationHelper.GetLocalizedStringResource("SelectBlockCommandHeader");
        public static string DeselectCommandHeader => LocalizationHelper.GetLocalizedStringResource("DeselectCommandHeader");
        public static string HexViewerSearch => LocalizationHelper.GetLocalizedStringResource("HexViewerSearch");
        public static string HexSearchNextValueHeader => LocalizationHelper.GetLocalizedStringResource("HexSearchNextValueHeader");
        public static string DataConverterLabel => LocalizationHelper.GetLocalizedStringResource("DataConverterLabel");
        public static string HexViewerLoadingData => LocalizationHelper.GetLocalizedStringResource("HexViewerLoadingData");
        public static string HexViewerLoadingDataConversions => LocalizationHelper.GetLocalizedStringResource("HexViewerLoadingDataConversions");
        public static string HexViewerCopyAsText => LocalizationHelper.GetLocalizedStringResource("HexViewerCopyAsText");
        public static string HexViewerCopyAsHex => LocalizationHelper.GetLocalizedStringResource("HexViewerCopyAsHex");
        public static string HexViewer1ColumnMode => LocalizationHelper.GetLocalizedStringResource("HexViewer1ColumnMode");
        public static string HexViewer2ColumnMode => LocalizationHelper.GetLocalizedStringResource("HexViewer2ColumnMode");
        public static string HexViewer4ColumnMode => LocalizationHelper.GetLocalizedStringResource("HexViewer4ColumnMode");
        public static string HexViewer8ColumnMode => LocalizationHelper.GetLocalizedStringResource("HexViewer8ColumnMode");
        public static string HexViewer16ColumnMode => LocalizationHelper.GetLocalizedStringResource("HexViewer16ColumnMode");
        public static string HexViewer32ColumnMode => LocalizationHelper.GetLocalizedStringResource("HexViewer32ColumnMode");
        public static string HexViewer48ColumnMode => LocalizationHelper.GetLocalizedStringResource("HexViewer48ColumnMode");
        public static string HexViewer64ColumnMode => LocalizationHelper.GetLocalizedStringResource("HexViewer64ColumnMode");
        public static string HexViewerAutoColumnMode => LocalizationHelper.GetLocalizedStringResource("HexViewerAutoColumnMode");
        public static string HexViewerAutoPowerOfTwoColumnMode => LocalizationHelper.GetLocalizedStringResource("HexViewerAutoPowerOfTwoColumnMode");
        public static string HexViewerLittleEndianTooltipEncoding => LocalizationHelper.GetLocalizedStringResource("HexViewerLittleEndianTooltipEncoding");
        public static string HexViewerBigEndianTooltipEncoding => LocalizationHelper.GetLocalizedStringResource("HexViewerBigEndianTooltipEncoding");
        public static string SaveSelectedToFileFilter => LocalizationHelper.GetLocalizedStringResource("SaveSelectedToFileFilter");
        public static string HexViewerCopyAsTooltip => LocalizationHelper.GetLocalizedStringResource("HexViewerCopyAsTooltip");
        public static string HexViewerPreviousBookmarkTooltip => LocalizationHelper.GetLocalizedStringResource("HexViewerPreviousBookmarkTooltip");
        public static string HexViewerNextBookmarkTooltip => LocalizationHelper.GetLocalizedStringResource("HexViewerNextBookmarkTooltip");
        public static string HexViewerSelectSizeTooltip => LocalizationHelper.GetLocalizedStringResource("HexViewerSelectSizeTooltip");
        public static string HexViewerByteGroupSizeTooltip => LocalizationHelper.GetLocalizedStringResource("HexViewerByteGroupSizeTooltip");
        public static string HexViewerOpenFileTooltip => LocalizationHelper.GetLocalizedStringResource("HexViewerOpenFileTooltip");
        public static string HexViewerCopySelectionTooltip => LocalizationHelper.GetLocalizedStringResource("HexViewerCopySelectionTooltip");
        public static string HexViewerCreateBookmarkTooltip => LocalizationHelper.GetLocalizedStringResource("HexViewerCreateBookmarkTooltip");
        public static string HexViewerEditBookmarksTooltip => LocalizationHelper.GetLocalizedStringResource("HexViewerEditBookmarksTooltip");
        public static string HexViewerChangeEncodingTooltip => LocalizationHelper.GetLocalizedStringResource("HexViewerChangeEncodingTooltip");
        public static string HexViewerHideEmptyValues => LocalizationHelper.GetLocalizedStringResource("HexViewerHideEmptyValues");
        public static string HexViewerShowEmptyValues => LocalizationHelper.GetLocalizedStringResource("HexViewerShowEmptyValues");

    }
    
    public static class HexViewerBookmarkEditorTerms
    {
        public static string HexViewerBookmarkEditorBookmarkName => LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarkEditor_BookmarkName");
        public static string HexViewerBookmarkEditorBookmarkStartPosition => LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarkEditor_BookmarkStartPosition");
        public static string HexViewerBookmarkEditorBookmarkLength => LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarkEditor_BookmarkLength");
        public static string HexViewerBookmarkEditorBookmarkStartPositionMustContainOnlyDigits => LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarkEditor_BookmarkStartPositionMustContainOnlyDigits");
        public static string HexViewerBookmarkEditorBookmarkStartPositionMustBeLessThenSourceLength =>
            LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarkEditor_BookmarkStartPositionMustBeLessThenSourceLength");
        public static string HexViewerBookmarkEditorBookmarkLengthMustContainOnlyDigits => LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarkEditor_BookmarkLengthMustContainOnlyDigits");
        public static string HexViewerBookmarkEditorBookmarkLengthMustBeLessOrEqualThenSourceLength =>
            LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarkEditor_BookmarkLengthMustBeLessOrEqualThenSourceLength");
        public static string HexViewerBookmarkEditorEnterPositiveNumber => LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarkEditor_EnterPositiveNumber");
    }

    public static class HexViewerBookmarksManagerTerms
    {
        public static string HexViewerBookmarksManagerBookmarkStartPosition => LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarksManager_BookmarkStartPosition");
        public static string HexViewerBookmarksManagerDisplayName => LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarksManager_DisplayName");
        public static string HexViewerBookmarksManagerEditBookmark => LocalizationHelper.GetLocalizedStringResource("HexViewerBookmarksManager_EditBookmark");
    }
    
    public static class HomeScreenTerms
    {
        public static string CreateCase => LocalizationHelper.GetLocalizedStringResource("CreateCase");
        public static string ExpirationMessage => LocalizationHelper.GetLocalizedStringResource("ExpirationMessage");
        public static string ExpiresSoonMessage => LocalizationHelper.GetLocalizedStringResource("ExpiresSoonMessage");
        public static string RenewBt => LocalizationHelper.GetLocalizedStringResource("RenewBt");
        public static string OpenExisting => LocalizationHelper.GetLocalizedStringResource("OpenExisting");
        public static string SettingsBt => LocalizationHelper.GetLocalizedStringResource("SettingsBt");
        public static string CheckUpdatesBt => LocalizationHelper.GetLocalizedStringResource("CheckUpdatesBt");
        public static string ProductReferenceBt => LocalizationHelper.GetLocalizedStringResource("ProductReferenceBt");
        public static string LicenseInformation => LocalizationHelper.GetLocalizedStringResource("LicenseInformation");
        public static string TrialRemainingDaysLabel => LocalizationHelper.GetLocalizedStringResource("TrialRemainingDaysLabel");
    }
    public static class MediaPlayer
    {
        public static string DialogTitle => LocalizationHelper.GetLocalizedStringResource("MediaPlayer_DialogTitle");
        public static string SnapshotButtonHint => LocalizationHelper.GetLocalizedStringResource("MediaPlayer_SnapshotButtonHint");
        public static string UnknownDurationMedia => LocalizationHelper.GetLocalizedStringResource("MediaPlayer_UnknownDurationMedia");
        public static string VideoContainsMultipleVideoStreaming => LocalizationHelper.GetLocalizedStringResource("MediaPlayer_VideoContainsMultipleVideoStreaming");
        public static string VideoStream => LocalizationHelper.GetLocalizedStringResource("MediaPlayer_VideoStream");
        public static string OpeningMedia => LocalizationHelper.GetLocalizedStringResource("MediaPlayer_OpeningMedia");
        public static string FileCannotBePlayedTitle => LocalizationHelper.GetLocalizedStringResource("MediaPlayer_FileCannotBePlayedTitle");
        public static string FileCannotBePlayedDescription => LocalizationHelper.GetLocalizedStringResource("MediaPlayer_FileCannotBePlayedDescription");
    }
}
