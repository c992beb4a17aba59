namespace EvidenceCenter.Ui.WPF.Localization.Locale {
    /// <summary>
    ///   Represents class that gets strings with id from CarverSignatureImportForm.resx
    /// </summary>
    public static class CarverSignatureImportForm {
        
        public static string SignaturesFileOrFolderText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CarverSignatureImportForm_lbSignaturesFileOrFolder_Text");
            }
        }

        public static string radGroupBox1HeaderText {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CarverSignatureImportForm_radGroupBox1_HeaderText");
            }
        }
        
        public static string Text {
            get {
                return LocalizationHelper.GetLocalizedStringResource("View_Forms_CarverSignatureImportForm_$this_Text");
            }
        }
    }
}
