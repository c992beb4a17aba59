/*
 * Supplies the captions of the viewer search controls as static string properties. Each getter
 * forwards a key to LocalizationHelper.GetLocalizedStringResource on every read, with no caching.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static class ViewerSearch
    {
        public static string FindNext
        {
            get
            {
                // Keys in this class are the property name with a "ViewerSearch_" prefix, unlike
                // the bare keys in PlistViewerTerms, so a new term added here needs its resource
                // entry named with that prefix.
                return LocalizationHelper.GetLocalizedStringResource("ViewerSearch_FindNext");
            }
        }
        
        public static string StopSearch
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("ViewerSearch_StopSearch");
            }
        }
        
        public static string MatchCase
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("ViewerSearch_MatchCase");
            }
        }
        
        public static string Data
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("ViewerSearch_Data");
            }
        }
        
        public static string LookAt
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("ViewerSearch_LookAt");
            }
        }
        
        public static string Keys
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("ViewerSearch_Keys");
            }
        }
        
        public static string Names
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("ViewerSearch_Names");
            }
        }
    }
}
