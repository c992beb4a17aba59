namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from AdvancedOptionsForm.resx
    /// </summary>
    public static class AdvancedOptionsForm {
        
        public static string ReportGeneratedByText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_lbReportGeneratedBy_Text");
            }
        }
        
        public static string LandscapeText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbLandscape_Text");
            }
        }
        
        public static string PortraitText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbPortrait_Text");
            }
        }
        
        public static string OrientationText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_lbOrientation_Text");
            }
        }
        
        public static string FooterTextText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_lbFooterText_Text");
            }
        }
        
        public static string HeaderTextText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_lbHeaderText_Text");
            }
        }
        
        public static string SortingTypeText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_lbSortingType_Text");
            }
        }
        
        public static string EncodingText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_lbEncoding_Text");
            }
        }
        
        public static string FormattingText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_tpFormatting_Text");
            }
        }
        
        public static string NoLogoText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbNoLogo_Text");
            }
        }
        
        public static string CustomLogoText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbCustomLogo_Text");
            }
        }
        
        public static string DefaultLogoText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbDefaultLogo_Text");
            }
        }
        
        public static string SelectFontText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_btSelectFont_Text");
            }
        }
        
        public static string StyleText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_tpStyle_Text");
            }
        }
        
        public static string SplitProfilesText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_lbSplitProfiles_Text");
            }
        }
        
        public static string SplitByProfileText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbSplitByProfile_Text");
            }
        }
        
        public static string SplitWithPagingText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbSplitWithPaging_Text");
            }
        }
        
        public static string SplitByItemText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbSplitByItem_Text");
            }
        }
        
        public static string DoNotSplitText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbDoNotSplit_Text");
            }
        }
        
        public static string SplittingOptionsText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_gbSplittingOptions_Text");
            }
        }
        
        public static string GroupByItemText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbGroupByItem_Text");
            }
        }
        
        public static string DoNotGroupText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbDoNotGroup_Text");
            }
        }
        
        public static string GroupOptionsHeaderText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_gbGroupOptions_HeaderText");
            }
        }
        
        public static string SplitGroupText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_tpSplitGroup_Text");
            }
        }
        
        public static string ThumbnailSizeText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_lbThumbnailSize_Text");
            }
        }
        
        public static string CopyEmbeddedFilesText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_cbCopyEmbeddedFiles_Text");
            }
        }
        
        public static string CopyOriginalFilesText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_cbCopyOriginalFiles_Text");
            }
        }
        
        public static string ColumnsText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_tpColumns_Text");
            }
        }
        
        public static string ReflectCaseTreeText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbReflectCaseTree_Text");
            }
        }
        
        public static string ReflectProfilePathText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_rbReflectProfilePath_Text");
            }
        }
        
        public static string FoldersText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_tpFolders_Text");
            }
        }
        
        public static string EnterTextOnTheTopText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_EnterTextOnTheTop_Text");
            }
        }
        
        public static string EnterTextOnTheBottomText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_EnterTextOnTheBottom_Text");
            }
        }
        
        public static string CreateSubfoldersQuestionMarkText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_CreateSubfoldersQuestionMark_Text");
            }
        }
        
        public static string DoNotCreateSubfoldersText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_DoNotCreateSubfolders_Text");
            }
        }
        
        public static string SelectReportLogoText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_SelectReportLogo_Text");
            }
        }
        
        public static string SelectFont {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_SelectFont");
            }
        }
        
        public static string SelectFontDialogTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_SelectFontDialogTitle");
            }
        }
        
        public static string SelectedFontDescriptionFormatFont0Size1 {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_SelectedFontDescriptionFormat_Font0Size1");
            }
        }
        
        public static string TooManyColumnsSelectedMessageX {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_TooManyColumnsSelectedMessageX");
            }
        }
        
        public static string TooManyColumnsSelectedTitle {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_TooManyColumnsSelectedTitle");
            }
        }
        
        public static string ShowDevicePropertiesText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("Forms_Export_AdvancedOptionsForm_lbShowDeviceProperties_Text");
            }
        }
    }
}
