/*
 * Holds navigation entries in a list that only grows, and lets foreach walk them in the order they
 * were added, through both the generic and non-generic interfaces.
 */
using System.Collections;
using System.Collections.Generic;

internal class EntryList : IEnumerable<NavigationEntry>
{
    private List<NavigationEntry> _entries = new List<NavigationEntry>();

    public void Add(NavigationEntry entry)
    {
        _entries.Add(entry);
    }

    public IEnumerator<NavigationEntry> GetEnumerator()
    {
        return _entries.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable)_entries).GetEnumerator();
    }
}
