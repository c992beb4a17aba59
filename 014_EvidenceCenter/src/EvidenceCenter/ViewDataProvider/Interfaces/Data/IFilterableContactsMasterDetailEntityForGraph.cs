/*
 * Master-detail entity of contacts that the connection graph can filter: it creates person
 * filters, reports whether any filters are applied, filters or hides given contacts with a bool
 * result, and keeps a communication threshold that has a getter and a setter that also takes
 * contact ids.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IFilterableContactsMasterDetailEntityForGraph : IMasterDetailEntity
    {
        IPersonFilter CreatePersonFilter();
        bool HasAppliedFilters();
        bool FilterContacts(IEnumerable<IContact> contacts);
        bool HideContacts(IEnumerable<IContact> contacts);
        void FilterContactsByCommunicationThreshold(int newValue, IEnumerable<int> contactIds);
        int GetCurrentCommunicationThreshold();
    }
}
