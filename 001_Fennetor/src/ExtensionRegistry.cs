using System;
using System.Collections.Generic;
using System.Linq;

public static class ExtensionRegistry
{
	public static readonly IReadOnlyDictionary<string, FileTypeHandler> ExtensionLookup;

	public static IReadOnlyList<string> GetAllExtensions()
	{
		return SupportedExtensions.l();
	}

	static ExtensionRegistry()
	{
		ExtensionLookup = FileTypeRegistry.aw.SelectMany((FileTypeHandler handler) => from t in handler.e()
			select new ExtensionPair<string, FileTypeHandler>(t, handler)).ToDictionary((ExtensionPair<string, FileTypeHandler> pair) => pair.Key.ToUpperInvariant(), (ExtensionPair<string, FileTypeHandler> pair) => pair.extensionData, StringComparer.InvariantCultureIgnoreCase);
	}
}
