using System;

/// <summary>A case: its display name, creation time, guid, version and time zone.</summary>
public interface IHistoryRecord : IKeyAbstraction
{
    /// <summary>The case's display name.</summary>
    string Profile();

    /// <summary>When the case was created.</summary>
    DateTime VisitTime();

    Guid Guid();

    /// <summary>The case's version, compared against access levels.</summary>
    int Id2();

    /// <summary>The case's time zone, or null when none is set.</summary>
    TimeZoneInfo TimeZone();
}
