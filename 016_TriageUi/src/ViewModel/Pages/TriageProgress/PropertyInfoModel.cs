/*
 * Holds a localizable label and its display value, both fixed at construction.
 */
namespace Triage.Ui.ViewModel.Pages.TriageProgress
{
    public class PropertyInfoModel
    {
        public PropertyInfoModel(string localizableLabel, string value)
        {
            LocalizableLabel = localizableLabel;
            Value = value;
        }

        public string LocalizableLabel { get; }
        public string Value { get; }
    }
}
