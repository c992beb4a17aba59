/*
 * Matches files to a profile by extension, using the list given at construction. Database records
 * are checked by their stored file type and disk files by the extension in their name, both
 * through one shared matcher. When that list is a FilterCatalog, a per-extension stream check can
 * also validate the file's content.
 */
using System;
using System.Collections.Generic;

using Fennetor.Core;
using Fennetor.Core.Logging;
using Fennetor.IO;

using EvidenceCenter.Base;

internal abstract class ExtensionMatchedProfile<TProfile> : FileProfileScanner<TProfile>, IExtraInfoProvider where TProfile : class, IProfile
{
	private readonly ExtensionListBase extensionList;

	[System.Runtime.CompilerServices.SpecialName]
	public ExtensionListBase GetHandle() => this.extensionList;

	protected ExtensionMatchedProfile(ExtensionListBase extensionList) => this.extensionList = extensionList;

	/// <summary>
	/// Leading dots are trimmed from the stored type, so ".jpg" is compared as "jpg"; a null or
	/// empty type is never listed.
	/// </summary>
	internal static bool IsExtensionListed(IDbFile file, IEnumerable<string> extensions)
	{
		string path = file.FileType;
		if (!string.IsNullOrEmpty(path)) return ExtensionMatchedProfile<TProfile>.ContainsExtension(path.TrimStart('.'), extensions);
		return false;
	}

	protected bool IsMatchingFile(FileInfo file) => ExtensionMatchedProfile<TProfile>.ContainsExtension(Fennetor.IO.Path.GetExtension(file.Name, false), this.GetHandle().GetExtensions());

	/// <summary>
	/// A blank or whitespace-only extension returns false before matching, so a file without one
	/// matches no list entry.
	/// </summary>
	private static bool ContainsExtension(string extension, IEnumerable<string> extensions)
	{
		if (!string.IsNullOrWhiteSpace(extension)) return NameMatcher.MatchesAny(extensions, extension);
		return false;
	}

	/// <summary>
	/// Only a FilterCatalog can validate content: an extension absent from the catalog fails, one
	/// mapped to a null check passes without opening the file, and otherwise the opened stream
	/// decides.
	/// </summary>
	protected bool TryValidateContent(FileInfo file, ITaskLogger options)
	{
		if (!(this.GetHandle() is FilterCatalog catalog)) return false;
		string fullName = file.FullName;
		string extension = Fennetor.IO.Path.GetExtension(fullName, false);
		Func<FileStream, bool> func;
		if (!catalog.GetExtensions().TryGetValue(extension, out func))
			return false;
		if (func == null) return true;
		using (FileStream fileStream = file.OpenRead())
		{
			if (fileStream != null) return func(fileStream);
			((IBasicLogger)options).LogMessage(ProfileHelper.TransformText("", 1), fullName);
			return false;
		}
	}
}
