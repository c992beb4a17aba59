/*
 * Gathers dashboard data for a case. GetCaseOptionsAsync reads RecentCaseOptions asynchronously
 * from a database context and a case folder. All the other members are synchronous and take a
 * CaseInformationContext. They return counts per overview type, a count of non-predefined
 * profiles, per-application-type info, disk statistics, predefined searches sorted by count, and
 * disk tuples.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Fennetor.IO.Handles;
using EvidenceCenter.Base;
using EvidenceCenter.Options;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;

namespace EvidenceCenter.Ui.Interface.Dashboard
{
    public interface IDashboardDataProvider
    {
        Task<RecentCaseOptions> GetCaseOptionsAsync(ICaseDatabaseContext databaseContext, string caseFolder);
        IEnumerable<KeyValuePair<OverviewType, int>> GetOverviewCount(CaseInformationContext context);
        long GetCountOfNonPredefinedProfiles(CaseInformationContext context);
        /// <summary>
        /// The dictionary is keyed by string, and the total artifact count comes back through the
        /// out parameter, so one call yields both.
        /// </summary>
        Dictionary<string, ApplicationTypeInfo> GetCountsOfApplicationTypes(CaseInformationContext context, out long totalArtifactCount);
        DashboardDisksStatisticsForCase GetDisksStatisticsForCase(CaseInformationContext context);
        IEnumerable<PredefinedSearchModel> GetAllPredefinedSearchesSortedByCount(CaseInformationContext context);
        List<Tuple<string, DeviceType, int>> GetDiskInfos(CaseInformationContext context);
    }
}
