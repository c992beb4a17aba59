/*
 * Builds a case-insensitive map, once in the static constructor, from each extension of the
 * formats in FormatRegistry.AudioFormats to the handler that declares it.
 */
using EvidenceCenter.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

public static class ExtensionRegistry
{
	public static readonly IReadOnlyDictionary<string, MediaFileInfo> ExtensionLookup;

	public static IReadOnlyList<string> GetAllExtensions()
	{
		return AudioFileExtensions.SupportedExtensions;
	}

	static ExtensionRegistry()
	{
		// If several formats declare the same extension in any casing, the group keeps only the
		// first handler in AudioFormats order.
		ExtensionLookup = FormatRegistry.AudioFormats.SelectMany((MediaFileInfo handler) => from t in handler.Extensions()
			select new ExtensionPair<string, MediaFileInfo>(t, handler)).GroupBy((ExtensionPair<string, MediaFileInfo> pair) => pair.Key.ToUpperInvariant(), StringComparer.InvariantCultureIgnoreCase).ToDictionary(group => group.Key, group => group.First().extensionData, StringComparer.InvariantCultureIgnoreCase);
	}
}
