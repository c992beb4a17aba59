/*
 * Gives the dashboard one case's details and database adapters. Values come from the case record
 * loaded from the main database, and the recent-case options fill in when that load fails. The
 * record is loaded lazily through the application controller and then cached. NeedToUpdateData
 * compares database modification timestamps with the last one seen and drops the cache when they
 * advance, so the next read of a case property reloads it. Dispose only sets the flag and drops
 * the cache.
 */
using Fennetor.Core.Logging;
using Fennetor.Resources;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Options;
using EvidenceCenter.Ui.Interface;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public class CaseInformationContext : IDisposable
    {
        private readonly DatabaseContext _databaseContext;
        
        public bool Disposed { get; private set; }
        private static IBasicLogger Logger => global::Base.Ui.WPF.Helpers.LogProvider.GetLogger();
        private static IUiApplicationController ApplicationController =>
            EvidenceCenterGui.GetInstance().DependencyInjectionResolver.GetTypeInstance<IUiApplicationController>();
        
        /// <summary>
        /// Reads CaseModelObject, so reading this may trigger the lazy load; 0 means no case record
        /// could be loaded.
        /// </summary>
        public int CaseId => CaseModelObject?.Id ?? 0;
        public string CaseName => CaseModelObject?.Name ?? RecentCaseOptions.DisplayName;
        public string CasePath => RecentCaseOptions.Path;
        public TimeZoneInfo TimeZone => CaseModelObject?.MainCaseTimeZone;
        public string CreatedBy => CaseModelObject?.Author ?? RecentCaseOptions.CreatedBy;

        public DateTime CreatedDate => CaseModelObject?.CreatedDate ?? RecentCaseOptions.CreationTime;

        public DatabaseAdapter MainDbInstance => _databaseContext.MainDbAdapter;
        public DatabaseAdapter AggregateDbInstance => _databaseContext.AggregateDbAdapter;

        /// <summary>
        /// Highest database timestamp seen so far; -1 means it was never checked, and 0 means the
        /// last check found no case or failed.
        /// </summary>
        private long lastUpdatedTimeStamp = -1;
        public CaseInformationContext(DatabaseContext databaseContext, RecentCaseOptions recentCaseOptions)
        {
            _databaseContext = databaseContext;
            this.recentCaseOptions = recentCaseOptions;
        }

        public RecentCaseOptions RecentCaseOptions => recentCaseOptions;
        private readonly RecentCaseOptions recentCaseOptions;

        public DataSourceItem CaseModelObject
        {
            get
            {
                try
                {
                    if (_caseModelObject is not null) return _caseModelObject;

                    _caseModelObject = ApplicationController.LoadCaseForDashboard(() => MainDbInstance);
                    return _caseModelObject;
                }
                catch (DbException ex)
                {
                    Logger.LogError("Error reading case from {0} from {1} for displaying in Dashboard: {2}", MainDbInstance.ConnectionString, RecentCaseOptions.Path, ex.Message);
                    // A failed load is not cached, so the next access queries the database again.
                    return null;
                }
            }
        }
        private DataSourceItem _caseModelObject;
        
        public Dictionary<int, IDisk> LoadAllDisks()
        {
            try
            {
                return ApplicationController.LoadAllDiskForDashboard(() => MainDbInstance, CaseId).ToDictionary(disk => disk.Id, disk => disk);
            }
            catch (DbException ex)
            {
                Logger.LogError("Error reading data source information from {0} from {1} for displaying in Dashboard: {2}", MainDbInstance.ConnectionString, RecentCaseOptions.Path, ex.Message);
                // On a database error the dashboard gets an empty disk map instead of an
                // exception.
                return new Dictionary<int, IDisk>();
            }
        }

        public void Dispose()
        {
            // Repeated calls return early.
            if (Disposed) return;
            Disposed = true;

            _caseModelObject = null;
        }

        public bool NeedToUpdateData()
        {
            try
            {
                // Without a case, true is reported only on the first check after construction,
                // while the timestamp is still -1. After that, 0 is stored, so later calls return
                // false until a case appears.
                if (CaseId <= 0)
                {
                    var noCaseResult = lastUpdatedTimeStamp < 0;
                    lastUpdatedTimeStamp = 0;
                    if (noCaseResult) _caseModelObject = null;
                    return noCaseResult;
                }

                var changedDb = MainDbInstance.GetLastModifiedTimeStamp();
                // A missing aggregate database counts as long.MinValue, so Max picks the main
                // timestamp. For example, main 500 with 400 last seen stores 500, clears the cache
                // and returns true, and a second call at 500 returns false.
                var changedAggregateDb = AggregateDbInstance?.GetLastModifiedTimeStamp() ?? long.MinValue;
                var lastTimeStamp = Math.Max(changedDb, changedAggregateDb);
                if (lastTimeStamp <= lastUpdatedTimeStamp) return false;

                lastUpdatedTimeStamp = lastTimeStamp;
                _caseModelObject = null;
                return true;
            }
            catch (Exception)
            {
                // Any failure takes the same path as having no case: true only if nothing was
                // checked before.
                var result = lastUpdatedTimeStamp < 0;
                lastUpdatedTimeStamp = 0;
                if (result) _caseModelObject = null;
                return result;
            }
        }

        public bool IsSameCase(RecentCaseOptions otherCase)
        {
            // Reference equality short-circuits before the options' own comparison.
            if (RecentCaseOptions == otherCase) return true;
            return RecentCaseOptions.IsSameCase(otherCase);
        }
    }
}
