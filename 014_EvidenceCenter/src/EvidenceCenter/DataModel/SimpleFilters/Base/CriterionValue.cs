/*
 * Holds the display name, tooltip and icon name shown for one criterion value.
 */
namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public struct CriterionValue
  {
    public string DisplayName;
    public string ToolTip;
    public string IconName;
  }
}
