/*
 * Maps a note record to three search entries: its creation time as the UTC time, its title as the
 * note name and its body as text. A key of any other kind yields an empty sequence.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class NoteEntryProfileItems : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		INoteEntry note = key as INoteEntry;
		if (note == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), note.CreationDateUtc);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.NoteName, typeof(string), note.Title);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Text, typeof(string), note.Body);
	}

	public NoteEntryProfileItems()
	{
	}
}
