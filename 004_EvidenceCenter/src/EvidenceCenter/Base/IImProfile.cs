/*
 * Instant-messenger profile exposing its owner contact and messenger type; the Contacts list is
 * marked obsolete.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.Core.DataModel.Profile;

namespace EvidenceCenter.Base;

public interface IImProfile : IProfile
{
    IContact Owner { get; }
    MessengerType MessengerType { get; }

    [Obsolete("Delete, not used anymore")]
    IReadOnlyList<IContact> Contacts { get; }
}
