/*
 * Timeline provider for a case: it exposes the timeline tree node, reads and saves a UTC time
 * criterion for an entity, and gives the case's date interval within caller-supplied minimum and
 * maximum bounds.
 */
using System;
using EvidenceCenter.DataModel.SimpleFilters.Base;

namespace EvidenceCenter.ViewDataProvider.Controller.DataProviders
{
    public interface ICaseTimelineDataProvider : ITimelineDataProvider
    {
        CaseExplorerItem TimelineNode { get; }

        void ModifyAndSaveUtcTimeCriterion(IMasterDetailEntity mde, TimeInterval timeRange);

        IDateCriterion GetUtcSelectionCriterion();

        void SubscribeToEvents();

        object MiniTimelineDataProvider { get; }

        NullableTimeInterval GetCurrentCaseDateTimeInterval(DateTime minDateTimeValue, DateTime maxDateTimeValue);
    }
}
