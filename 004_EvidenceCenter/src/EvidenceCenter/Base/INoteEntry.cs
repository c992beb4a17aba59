/*
 * Note with title, body, integer type and UTC creation and modification times, which can carry
 * attachments and geofence data.
 */
using System;

namespace EvidenceCenter.Base;

/// <summary> Заметка. </summary>
public interface INoteEntry : IProfileItemKeyAbstraction, ArtifactBase2, IAttachmentHolder, GeoFenceRecord
{
    string Title { get; }
    string Body { get; }
    DateTime CreationDateUtc { get; }
    DateTime ModificationDateUtc { get; }
    int Type { get; }
}
