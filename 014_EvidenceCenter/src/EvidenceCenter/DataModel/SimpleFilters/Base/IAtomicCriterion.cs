/*
 * A single filter criterion identified by a Guid. It can be switched active, reports whether it
 * has changes, and is prepared before it is shown in the GUI. It converts itself into SqlCriterion
 * values for querying, or into IAtomicCriterionOption values.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Ui.Controller.Filters;

namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public interface IAtomicCriterion
  {
    Guid Guid { get; }

    bool IsActive { get; set; }

    bool HasChanges { get; }

    AtomicCriterionType CriterionType { get; }

    bool IsVisible { get; }

    string DisplayName { get; }

    IEnumerable<SqlCriterion> ToSqlCriteria();

    void PrepareForGui();

    IList<IAtomicCriterionOption> ToOptions();
  }
}
