using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Yields nothing for keys that are not contacts; the rest is read lazily on enumeration.
/// </summary>
internal sealed class ContactAttributes : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction profileKey)
    {
        IContact contact = profileKey as IContact;
        if (contact == null)
        {
            yield break;
        }
        // Every contact is assumed to also be an IDbFileHolder; a contact that is not throws
        // InvalidCastException during enumeration.
        IDbFileHolder holder = (IDbFileHolder)contact;
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ContactUin, typeof(string), holder.x9());
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.FirstName, typeof(string), holder.xr());
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.LastName, typeof(string), holder.xy());
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Nick, typeof(string), holder.x5());
        // Four phone values are joined into one space-separated string; string.Join treats null
        // entries as empty, so gaps leave extra spaces, e.g. "123  456".
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ContactPhone, typeof(string), string.Join(" ", new string[]
        {
            holder.xx(),
            holder.xb(),
            holder.xp(),
            holder.xw()
        }));
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ContactEmail, typeof(string), holder.xj());
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Mood, typeof(string), contact.Mood);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Languages, typeof(string), holder.x3());
        // Country combines the holder value with IpCountry, so a search matches either one.
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Country, typeof(string), string.Join(" ", new string[]
        {
            holder.xa(),
            contact.IpCountry
        }));
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Province, typeof(string), holder.xh());
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.City, typeof(string), holder.xo());
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.About, typeof(string), holder.xv());
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.HomePage, typeof(string), holder.x2());
    }
}
