/*
 * Atomic filter criterion built from a custom template; it can return that template, lists the
 * criterion types it incorporates, converts itself into SQL criteria, and accepts a new display
 * name.
 */
using System.Collections.Generic;
using EvidenceCenter.DataModel.SimpleFilters.Base;
using EvidenceCenter.Ui.Controller.Filters;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface ICustomAtomicCriterion : IAtomicCriterion
    {
        string Tooltip { get; }

        IEnumerable<AtomicCriterionType> IncorporatedTypes { get; }

        ICustomCriterionTemplate GetTemplate();

        IEnumerable<ISqlCriterion> ToSqlCriteria();

        void SetDisplayName(string name);
    }
}
