 /*
  * Event arguments that pair one atomic filter criterion with the global filter type it belongs
  * to. Both values are fixed in the constructor and exposed through read-only properties.
  */
 using EvidenceCenter.DataModel.SimpleFilters.Base;
using EvidenceCenter.ViewDataProvider.Enums;
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList
{
    public class OpenCriterionEventArgs : EventArgs
    {
        public IAtomicCriterion AtomicCriterion => atomicCriterion;
        private readonly IAtomicCriterion atomicCriterion;

        public GlobalFilterType FilterType => filterType;
        private readonly GlobalFilterType filterType;

        public OpenCriterionEventArgs(IAtomicCriterion atomicCriterion, GlobalFilterType filterType)
        {
            this.atomicCriterion = atomicCriterion;
            this.filterType = filterType;
        }
    }
}
