/*
 * Disposable lookup of disks, profiles, search requests and reports by integer id, with Initialize
 * and UpdateFromDb as its two other operations.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface ICaseInfoCache : IDisposable
    {
        void Initialize();
        IDisk GetDiskById(int diskId);
        IProfile GetProfileById(int profileId);
        ISearchRequest2 GetSearchRequestById(int searchRequestId);
        IReport GetReportById(int reportId);
        void UpdateFromDb();
    }
}
