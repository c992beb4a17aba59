using System;

namespace EvidenceCenter.ViewDataProvider.Options.ComplexFilters
{
    /// <summary>
    /// The stored form of a custom criterion template, as the complex-filter storage saves it.
    /// </summary>
    [Serializable]
    public class SerializableCriterionOperation
    {
    }
}
