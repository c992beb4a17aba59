/*
 * Extension methods that ask the GUI's filters controller whether a criterion counts as global for
 * a filter type. The criterion can be given either as an atomic criterion object or only as its
 * type. Both overloads delegate directly and add no logic of their own.
 */
using EvidenceCenter.DataModel.SimpleFilters.Base;
using EvidenceCenter.Ui.Controller.Filters;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.ViewDataProvider.Enums;
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.ViewDataProvider.Helpers
{
    public static class CriterionExtension
    {
        public static bool IsGlobalCriterion(this IAtomicCriterion criterion, GlobalFilterType filterType)
        {
            return EvidenceCenterGui.Instance.FiltersController.IsGlobalCriterion(criterion, filterType);
        }

        public static bool IsGlobalCriterion(this AtomicCriterionType type, GlobalFilterType filterType)
        {
            return EvidenceCenterGui.Instance.FiltersController.IsGlobalCriterion(type, filterType);
        }
    }
}
