/*
 * Exposes a voice-mail key's time, duration, and caller and callee identifiers as four searchable
 * property triples, read through the contact-connection interfaces the key must also implement;
 * other keys yield nothing.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;

internal sealed class VoiceMailItemSource : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction itemKey)
    {
        IVoiceMailEntry voiceMail = itemKey as IVoiceMailEntry;
        if (voiceMail != null)
        {
            // The time is declared as a non-nullable DateTime and the duration as a nullable int,
            // unlike the URL source's nullable time.
            yield return Tuple.Create(SearchProperty.UtcTime, typeof(DateTime), (object)((IContactConnection)voiceMail).TimeUtc);
            yield return Tuple.Create(SearchProperty.Duration, typeof(int?), (object)((IContactConnection)voiceMail).Duration);
            yield return Tuple.Create(SearchProperty.FromUin, typeof(string), (object)((IContactConnectionWithDirection)voiceMail).FromUin);
            yield return Tuple.Create(SearchProperty.ToUin, typeof(string), (object)((IContactConnectionWithDirection)voiceMail).ToUin);
        }
    }
}
