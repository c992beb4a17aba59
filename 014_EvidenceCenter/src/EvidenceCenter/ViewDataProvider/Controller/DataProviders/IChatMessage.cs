/*
 * A chat message with direction and contact link; nullable annotations mark Text, Author and
 * DateTime as possibly absent.
 */
using System;
using EvidenceCenter.Base.Entities;

#nullable enable

namespace EvidenceCenter.ViewDataProvider.Controller.DataProviders
{
    public interface IChatMessage : IKeyAbstraction
    {
        MessageDirection MessageDirection { get; }

        ITextContactConnectionWithDirection KeyAbstraction { get; }

        string? Text { get; }

        fx? Author { get; }

        DateTime? DateTime { get; }
    }
}
