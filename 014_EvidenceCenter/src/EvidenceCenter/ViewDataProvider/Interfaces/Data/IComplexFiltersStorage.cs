using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// Persistent store of named filter criteria; Load and Save report success as a bool.
    /// </summary>
    public interface IComplexFiltersStorage
    {
        bool IsLoaded { get; set; }

        bool Load();
        bool Save();
    
        /// <summary>
        /// Names are the keys of the store, so check uniqueness before AddCriterion.
        /// </summary>
        bool IsCriterionNameUnique(string name);
        void AddCriterion(ICustomCriterionTemplate criterionTemplate, string name);
        void RemoveCriterion(string name);
        void UpdateCriterion(ICustomCriterionTemplate criterionTemplate, string name);

        /// <summary>
        /// Provides a collection of criteria names. Entity agnostic.
        /// </summary>
        IReadOnlyCollection<string> GetAllNamedCriteriaNames();
        /// <summary>
        /// Finds a query criterion by name
        /// </summary>
        /// <param name="name">query criterion name</param>
        /// <returns>query criterion or null if cannot be found by name</returns>
        ICustomCriterionTemplate GetCriterionByName(string name);
    }
}
