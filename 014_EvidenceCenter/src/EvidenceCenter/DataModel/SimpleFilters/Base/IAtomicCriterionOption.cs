/*
 * A flat, settable record of one criterion's state, of the kind IAtomicCriterion.ToOptions
 * returns: its Guid, type, active flag, date range, value and an advanced string.
 */
using System;
using EvidenceCenter.Ui.Controller.Filters;

namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public interface IAtomicCriterionOption
  {
    Guid Guid { get; set; }

    AtomicCriterionType Type { get; set; }

    bool IsActive { get; set; }

    DateTime FromDate { get; set; }

    DateTime ToDate { get; set; }

    string Value { get; set; }

    string Advanced { get; set; }
  }
}
