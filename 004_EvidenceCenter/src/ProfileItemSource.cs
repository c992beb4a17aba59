/*
 * Turns a profile item key into search properties: UTC and local times, then its non-empty string
 * fields joined as one text value. Items are yielded lazily, so the key is read only during
 * enumeration.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EvidenceCenter.Base;

internal sealed class ProfileItemSource : IProfileItemProvider
{
    public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction itemKey)
    {
        var key = itemKey as IDataAbstraction;
        // Keys that are not IDataAbstraction give an empty sequence instead of an error.
        if (key == null)
            yield break;
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof (DateTime),
            (object)key.UtcTimeSafe);
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.LocalTime, typeof (DateTime), (object)key.LocalTimeSafe);
        var builder = new StringBuilder();
        foreach (var @string in key.GetFieldValues())
        {
            var str = @string as string;
            // Non-string and empty values are skipped. Each kept value ends with a line break, so
            // "a" and "b" combine as two lines.
            if (!string.IsNullOrEmpty(str))
                builder.AppendLine(str);
        }
        yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.CombinedText, typeof (string), (object)builder.ToString());
    }
}
