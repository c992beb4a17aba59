/*
 * Exposes the plist viewer's menu captions and its position label as static read-only properties,
 * each of which passes a fixed resource key to LocalizationHelper.GetLocalizedStringResource.
 * Nothing is cached here, so every read asks the helper again and gets whatever it returns at that
 * moment.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    public static class PlistViewerTerms
    {
        /// <summary>
        /// The key is the bare property name with no prefix, so renaming a property does not rename
        /// its key, and the two must be kept in step with the resource entries by hand.
        /// </summary>
        public static string CollapseChildrenMenuItem
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("CollapseChildrenMenuItem");
            }
        }
        
        public static string CopyAsPlistMenuItem
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("CopyAsPlistMenuItem");
            }
        }
        
        public static string CopyKeyMenuItem
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("CopyKeyMenuItem");
            }
        }
        
        public static string CopyValueMenuItem
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("CopyValueMenuItem");
            }
        }
        
        public static string CopyRowMenuItem
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("CopyRowMenuItem");
            }
        }
        
        public static string ExpandChildrenMenuItem
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("ExpandChildrenMenuItem");
            }
        }
        
        /// <summary>
        /// This is not a menu caption, but its key still follows the same bare-name pattern as the
        /// menu items.
        /// </summary>
        public static string PositionInFile
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("PositionInFile");
            }
        }
        
        public static string SaveAsXmlMenuItem
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("SaveAsXmlMenuItem");
            }
        }
    }
}
