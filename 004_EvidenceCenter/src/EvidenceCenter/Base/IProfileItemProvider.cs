using System;
using System.Collections.Generic;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Yields the searchable fields (property, value type, value) of one kind of profile artifact;
    /// for a key of another kind it yields nothing.
    /// </summary>
    public interface IProfileItemProvider
    {
        IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key);
    }
}
