/*
 * Gathers calendar events in two stages. ProcessCalendarEvents collects integer triples through
 * the AddCount callback and groups the events' geolocation data into per-profile counts, both kept
 * in fields. Persist then writes them inside the caller's transaction: overview, count removal and
 * profile count rows per triple, followed by geolocation overviews and counts. IsReady is true
 * when either collection holds data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;

/// <summary>
/// Inserts <see cref="ICalendarEvent"/></summary>
internal sealed class CalendarGeoExporter : StoreBase
{
    private const KeyAbstractionType KeyAbstraction =
        KeyAbstractionType.CalendarEvent;

    private static readonly OverviewType? Type = KeyTypeResolver.ToOverviewType(
        KeyAbstractionType.CalendarEvent);

    public void ProcessCalendarEvents(IEnumerable<ICalendarEvent> items)
    {
        // Materialized once because the sequence is walked twice, by VisitItemsCounted and by the
        // geolocation query.
        var list = items.ToList();
        VisitItemsCounted(list,
            b => { }, b => { }, this.AddCount);
        // Each event is cast to GeoFenceRecord, so an event of another type throws
        // InvalidCastException; only events with at least one geolocation entry contribute, each
        // giving its best entry.
        GeolocationData = GeolocationCounter.GroupGeolocationCounts(
            list.Where(a => ((GeoFenceRecord)a).CountGeolocationData() > 0).Select(a => ((GeoFenceRecord)a).BestGeolocationData()));
    }

    public override bool IsReady() => this._list.Any() || this.GeolocationData.Any();

    public override void Persist(IDatabaseSession storage, IDbTransaction transaction)
    {
        foreach (var tuple in this._list)
        {
            // When the resolver yields no overview type, overview rows are skipped but the count
            // rows below are still written.
            if (Type != null)
            {
                OverviewRecord.StoreOverview(transaction, tuple.Item1, tuple.Item2, Type.Value,
                    tuple.Item3);
            }

            GeneralCountRecord.Remove(transaction, tuple.Item1, tuple.Item2,
                KeyAbstractionType.CalendarEvent,
                tuple.Item3);
            ProfileCountRecord.AddRecord(transaction, tuple.Item1, tuple.Item2, tuple.Item3);
        }

        foreach (var item in this.GeolocationData)
        {
            OverviewRecord.StoreOverview(transaction, item.Item1.DiskId, ((IKeyAbstraction)item.Item1).Id,
                OverviewType.GeoData, item.Item3);
        }

        GeolocationCounter.WriteGeolocationCounts(storage, transaction, this.GeolocationData);
    }

    private readonly IList<Tuple<int, int, int>> _list =
        new List<Tuple<int, int, int>>();

    private IReadOnlyCollection<Tuple<IProfile, ReportSection, int>> GeolocationData = new List<Tuple<IProfile, ReportSection, int>>();

    private void AddCount(int param, int x, int param2) => this._list.Add(new Tuple<int, int, int>(param, x, param2));
}
