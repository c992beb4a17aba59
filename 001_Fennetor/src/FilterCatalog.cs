/*
 * Adds to the extension list a map from each current extension to a FileStream predicate taken
 * from its handler's Validator. Construction and every Load rebuild that map, then cut the base
 * list down to the extensions that found a handler, so the two views stay in step.
 */
using EvidenceCenter.Base.Helpers;
using Fennetor.IO;
using System;
using System.Collections.Generic;
using System.Linq;

public sealed class FilterCatalog : ExtensionListBase
{
	private readonly IReadOnlyDictionary<string, MediaFileInfo> handlers;

	private IReadOnlyDictionary<string, Func<FileStream, bool>> filters;

	private IReadOnlyDictionary<string, MediaFileInfo> GetHandlers()
	{
		return handlers;
	}

	public FilterCatalog(IReadOnlyDictionary<string, MediaFileInfo> handlers)
		: base(handlers)
	{
		this.handlers = handlers;
		// This call must come after the field is assigned, because the base constructor runs
		// before handlers is set.
		BuildFilters();
	}

	public new IReadOnlyDictionary<string, Func<FileStream, bool>> GetExtensions()
	{
		return filters;
	}

	private void SetFilters(IReadOnlyDictionary<string, Func<FileStream, bool>> value)
	{
		filters = value;
	}

	public override void Load(IEnumerable<string> extensions)
	{
		base.Load(extensions);
		BuildFilters();
	}

	private void BuildFilters()
	{
		Dictionary<string, Func<FileStream, bool>> dictionary = new Dictionary<string, Func<FileStream, bool>>(StringComparer.InvariantCultureIgnoreCase);
		foreach (string extension in base.GetExtensions())
		{
			string text = StripDotPrefix(extension);
			MediaFileInfo value;
			if (GetHandlers().TryGetValue(text, out value))
			{
				// Add throws if two current entries become equal after prefix stripping, ignoring
				// case.
				dictionary.Add(text, (Func<FileStream, bool>)value.Validator());
			}
		}
		SetFilters(dictionary);
		SetExtensions(GetExtensions().Keys.ToList());
	}
}
