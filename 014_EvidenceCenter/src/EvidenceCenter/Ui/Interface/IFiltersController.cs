/*
 * Manages filter criteria at three scopes. Per-entity criteria belong to a master-detail entity,
 * global criteria are grouped by GlobalFilterType, and custom criteria are saved from a template
 * under a name. Criteria are created from an AtomicCriterionType, then loaded, saved or updated,
 * and cleared through methods for each scope.
 */
using EvidenceCenter.DataModel.SimpleFilters.Base;
using EvidenceCenter.Ui.Controller.Filters;
using EvidenceCenter.ViewDataProvider.Enums;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Ui.Interface
{
    public interface IFiltersController
    {
        IList<IAtomicCriterion> LoadAtomicCriteriaForGui(IMasterDetailEntity entity);

        IAtomicCriterion Create(AtomicCriterionType filterType, IMasterDetailEntity masterDetail);

        /// <summary>
        /// Pairs with GetTimeRangeFromGlobalTimelineCriterion: this one builds a criterion from a
        /// from and to range, and that one reads the range back.
        /// </summary>
        IAtomicCriterion CreateGlobalTimelineCriterion(DateTime @from, DateTime to, AtomicCriterionType criterionType);
        /// <summary>
        /// Both out values are nullable, so callers must handle a missing from or to bound.
        /// </summary>
        void GetTimeRangeFromGlobalTimelineCriterion(IAtomicCriterion criterion, out DateTime? from, out DateTime? to);

        /// <summary>
        /// Only id is required; displayName and tag default to null and count defaults to 0.
        /// </summary>
        IKeyAbstractionForCombobox CreateComboboxOption(int id, string displayName = null,
            object tag = null, int count = 0);

        IList<IAtomicCriterion> LoadStoredAtomicCriteria(IMasterDetailEntity entity);

        /// <summary>
        /// Clearing works at three levels: every filter of an entity, one criterion type of an
        /// entity, or every global filter of a filter type.
        /// </summary>
        void ClearFilters(IMasterDetailEntity entity);
        void ClearFilter(IMasterDetailEntity masterDetailEntity, AtomicCriterionType criterionType);
        void ClearGlobalFilters(GlobalFilterType filterType);

        void ClearCustomCriterion(ICustomAtomicCriterion criterionToRemove);
        /// <summary>
        /// Saving needs both a template and a name. UpdateCustomCriterion replaces both on an
        /// existing criterion.
        /// </summary>
        void SaveCustomCriterion(ICustomCriterionTemplate template, string name);
        void UpdateCustomCriterion(ICustomAtomicCriterion criterionToUpdate, ICustomCriterionTemplate newTemplate, string newName);

        /// <summary>
        /// The list forms return a bool, while the single-criterion SaveOrUpdateGlobal returns
        /// nothing, so only the list calls report an outcome.
        /// </summary>
        bool SaveOrUpdate(IMasterDetailEntity masterDetail, IList<IAtomicCriterion> updatedCriterions);
        bool SaveOrUpdateGlobal(IEnumerable<IAtomicCriterion> globalCriteria, GlobalFilterType filterType);
        void SaveOrUpdateGlobal(IAtomicCriterion globalCriterion, GlobalFilterType filterType);
        void AddWhitelistFiltersGlobal(IReadOnlyCollection<IHashSetDescriptor> whitelistDescriptors);

        /// <summary>
        /// Takes only a criterion type, without a GlobalFilterType, unlike ClearGlobalFilters.
        /// </summary>
        void DeleteGlobal(AtomicCriterionType criterionType);

        IEnumerable<IAtomicCriterion> LoadCustomCriteria(IMasterDetailEntity masterDetail);

        /// <summary>
        /// includeApplied defaults to true.
        /// </summary>
        IEnumerable<IAtomicCriterion> LoadGlobal(GlobalFilterType filterType, bool includeApplied = true);

        IReadOnlyCollection<IAtomicCriterionOption> LoadGlobalCriterionOptions(GlobalFilterType filterType);

        IEnumerable<AtomicCriterionType> GetGlobalCriterionTypes(GlobalFilterType filterType);

        /// <summary>
        /// Should be used to quickly check whether filter exists before
        /// querying DB in each case.
        /// </summary>
        bool HasAnyGlobalFilters(GlobalFilterType filterType);


        /// <summary>
        /// Should be used to quickly check whether filter exists before
        /// querying DB in each case.
        /// </summary>
        bool HasAnyCustomFilters();

        bool IsItemListInsideParentControl(IMasterDetailEntity masterDetail);

        bool IsGlobalCriterion(IAtomicCriterion criterion, GlobalFilterType filterType);
        /// <summary>
        /// Overload that checks a bare criterion type instead of a criterion instance.
        /// </summary>
        bool IsGlobalCriterion(AtomicCriterionType type, GlobalFilterType filterType);
    }
}
