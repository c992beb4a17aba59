/*
 * A criterion backed by one checkbox: a boolean value plus its two texts.
 */
namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public interface IOneCheckBoxCriterion : IAtomicCriterion
  {
    string CriterionText { get; }

    string CriterionDisplayText { get; }

    bool Value { get; set; }
  }
}
