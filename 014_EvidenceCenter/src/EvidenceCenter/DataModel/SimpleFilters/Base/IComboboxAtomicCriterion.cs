/*
 * A criterion whose value is a list of checkable combobox entries. It has a designated no-item
 * entry and can show per-item counts. Initial checks are set from a given collection, and entries
 * can be looked up by index.
 */
using System.Collections.Generic;

namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public interface IComboboxAtomicCriterion : IAtomicCriterion
  {
    IList<IKeyAbstractionForCombobox> Value { get; set; }

    IKeyAbstractionForCombobox NoItemItem { get; }

    bool IsAllCheckedForEmptyCriterionValue { get; }

    IList<IKeyAbstractionForCombobox> GetComboboxValuesWithOtherElement();

    void SetInitialChecks(IReadOnlyCollection<IKeyAbstractionForCombobox> items);

    IKeyAbstractionForCombobox GetValueByIndex(int index);

    bool DisplayItemCounts { get; }
  }
}
