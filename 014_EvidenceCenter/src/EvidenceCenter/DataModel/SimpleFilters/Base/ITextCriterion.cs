/*
 * A text criterion: the text to match and the TextMatchingMode applied to it.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.Data;

namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public interface ITextCriterion : IAtomicCriterion
  {
    string Text { get; set; }

    TextMatchingMode Mode { get; set; }
  }
}
