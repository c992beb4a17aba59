using System;
using System.Collections.Generic;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// A profile item provider for one kind of file: GetItems recognizes the file (it yields
    /// something only for files of its kind), GetItemsFromFile yields the fields read from the file
    /// and its recognized text items.
    /// </summary>
    public interface IFileItemProvider : IProfileItemProvider
    {
        IEnumerable<Tuple<SearchProperty, Type, object>> GetItemsFromFile(IDbFile dbFile, IEnumerable<IArtifactMeta> artifacts);
    }
}
