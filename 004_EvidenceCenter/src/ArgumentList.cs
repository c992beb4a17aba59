/*
 * Holds a name, an optional priority and an ordered list of text entries, each paired with an
 * optional number.
 */
using System;
using System.Collections.Generic;


public class ArgumentList
{
	public ArgumentList()
	{
		Entries = new List<Tuple<string, int?>>();
	}

		public void AddEntry(string value, int? number = default(int?))
	{
		Entries.Add(new Tuple<string, int?>(value, number));
	}

		
	public string Name;

		public int? Priority;

		public List<Tuple<string, int?>> Entries;
}
