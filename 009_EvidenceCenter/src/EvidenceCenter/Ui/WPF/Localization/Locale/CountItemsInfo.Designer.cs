namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static class CountItemsInfo
    {
        public static string ItemsWithFilter
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("CountItemsInfo_Items_With_Filter");
            }
        }


        public static string ItemsFilteredBy
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("CountItemsInfo_Items_FilteredBy");
            }
        }


        public static string ItemsWithoutFilter
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("CountItemsInfo_Items_Without_Filter");
            }
        }


        public static string CheckedItemsInfoItemsWithoutFilter
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("CheckedItemsInfo_Items_Without_Filter");
            }
        }
    }
}
