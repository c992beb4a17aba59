/*
 * A checkable list item with a display name and image; IsChecked is nullable, which allows null as
 * a third state.
 */
namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IApkItem
    {
        string DisplayName { get; }
        string ServiceImage { get; }
        bool? IsChecked { get; set; }
    }
}
