/*
 * Describes a disk on the selection page: a measure with a unit string and a formatted form, a
 * group id, a physical flag and a subtype. Its ToolTip StringBuilder is get-only, so callers
 * append to it rather than replace it.
 */
using System.Text;
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IDiskDescriptionDataModel : ISelectionPageDataProvider
    {
        long Measure { get; set; }
        string Uom { get; set; }
        string GroupId { get; set; }
        bool Physical { get; set; }
        StringBuilder ToolTip { get; }
        string FormattedMeasure { get; set; }
        string Subtype { get; set; }
    }
}
