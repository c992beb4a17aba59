/*
 * Turns a contact into searchable text attributes, yielding one property, declared type and value
 * triple per field, every one typed string. Keys that are not IContact, null included, yield an
 * empty sequence. Because the method is an iterator, nothing runs until the caller enumerates.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class ContactAttributes : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction profileKey)
    {
        IContact contact = profileKey as IContact;
        if (contact == null)
        {
            yield break;
        }
        // holder and contact refer to the same object, so reading Mood or IpCountry through
        // contact gives the same values.
        IContact holder = contact;
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ContactUin, typeof(string), holder.Uin);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.FirstName, typeof(string), holder.FirstName);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.LastName, typeof(string), holder.LastName);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Nick, typeof(string), holder.Nick);
        // The four phone fields become one space-separated value, so a single ContactPhone search
        // matches any of them; string.Join treats null items as empty, so Phone1 "123" with the
        // rest null gives "123   ".
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ContactPhone, typeof(string), string.Join(" ", new string[]
        {
            holder.Phone1,
            holder.Phone2,
            holder.PhoneHome,
            holder.PhoneOffice
        }));
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ContactEmail, typeof(string), holder.Email);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Mood, typeof(string), contact.Mood);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Languages, typeof(string), holder.Languages);
        // Country and IpCountry are joined the same way into one Country value.
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Country, typeof(string), string.Join(" ", new string[]
        {
            holder.Country,
            contact.IpCountry
        }));
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Province, typeof(string), holder.Province);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.City, typeof(string), holder.City);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.About, typeof(string), holder.About);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.HomePage, typeof(string), holder.HomePage);
    }
}
