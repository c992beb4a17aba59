using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Calendar entry. Start and end are non-nullable UTC values, so an unknown time shows up as a
/// default DateTime rather than null.
/// </summary>
public interface ICalendarEvent : IProfileItemKeyAbstraction, GeoFenceRecord, IAttachmentHolder
{
    /// <summary> Мероприятие повторно </summary>
    string Recurrence { get; }

    /// <summary> Организатор </summary>
    string Organizer { get; }

    /// <summary> Место </summary>
    string Location { get; }

    /// <summary> Описание </summary>
    string Description { get; }

    /// <summary> Примечание </summary>
    string Notes { get; }

    /// <summary> Start time utc </summary>
    DateTime StartTimeUtc { get; }

    /// <summary> End time utc </summary>
    DateTime EndTimeUtc { get; }
}
