/*
 * One selectable date type: its display name and one or two database fields.
 */
namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public interface IDateTypeComboItem
  {
    string DisplayName { get; set; }

    string DbField { get; set; }

    string AdditionalDbField { get; set; }
  }
}
