/*
 * Keeps two lists of file extensions with a leading prefix removed: a fixed source list taken at
 * construction and a current list that starts as a copy of it. Load replaces the current list with
 * only those given entries that NameMatcher matches against the source list, so unmatched entries
 * are dropped while the source stays untouched.
 */
using EvidenceCenter.Base.Helpers;
using Fennetor.IO;
using System;
using System.Collections.Generic;
using System.Linq;

public class ExtensionListBase
{
	private const string DotPrefix = ".";

	private IReadOnlyCollection<string> extensions;

	private readonly IReadOnlyCollection<string> sourceExtensions;

	public IReadOnlyCollection<string> GetExtensions()
	{
		return extensions;
	}

	protected void SetExtensions(IReadOnlyCollection<string> value)
	{
		extensions = value;
	}

	protected IReadOnlyCollection<string> GetSourceExtensions()
	{
		return sourceExtensions;
	}

	public ExtensionListBase(IEnumerable<string> extensions)
	{
		// ToList takes a snapshot, so the caller's sequence is enumerated only once and later
		// changes to it do not reach the source list.
		sourceExtensions = (from e in extensions
			select StripDotPrefix(e)).ToList();
		SetExtensions(GetSourceExtensions().ToList());
	}

	protected ExtensionListBase(IReadOnlyDictionary<string, MediaFileInfo> handlers)
		: this(from e in handlers
			select e.Key)
	{
	}

	public virtual void Load(IEnumerable<string> extensions)
	{
		IEnumerable<string> value = from e in extensions
			select StripDotPrefix(e) into e
			where IsKnownExtension(e)
			select e;
		SetExtensions(value.ToList());
	}

	protected static string StripDotPrefix(string extension)
	{
		// The prefix text comes from ProfileHelper. Only one leading occurrence is removed, and
		// input without it is returned unchanged.
		if (extension.StartsWith(ProfileHelper.TransformText("", 18)))
		{
			return extension.Substring(ProfileHelper.TransformText("", 18).Length);
		}
		return extension;
	}

	private bool IsKnownExtension(string extension)
	{
		return NameMatcher.MatchesAny(GetSourceExtensions(), extension);
	}
}
