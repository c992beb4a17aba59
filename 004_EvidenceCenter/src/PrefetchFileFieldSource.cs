/*
 * Serves prefetch search triples in two ways. From an IPrefetchFile key it lazily yields eight
 * triples built from that key's properties. From a database file plus artifact metadata it hands
 * off entirely to FileFieldProvider.EnumerateRecognizedText.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class PrefetchFileFieldSource : IFileItemProvider, IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		// A null key or a non-prefetch key fails the as-cast and yields an empty sequence. This
		// check runs when enumeration starts.
		IPrefetchFile prefetch = key as IPrefetchFile;
		if (prefetch == null)
		{
			yield break;
		}
		// Unlike the artifact source, the time is declared as non-nullable DateTime here.
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), prefetch.FileCreationTime);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileName, typeof(string), prefetch.FileName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileLocation, typeof(string), prefetch.GuiFriendlyFilePath);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Hash, typeof(string), prefetch.Hash);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ExecutableFileName, typeof(string), prefetch.ExecutableFileName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ReferencedVolumes, typeof(string), prefetch.ReferencedVolumes);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ReferencedFolders, typeof(string), prefetch.ReferencedFolderNames);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.ReferencedFiles, typeof(string), prefetch.ReferencedFileNames);
	}

	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItemsFromFile(IDbFile file, IEnumerable<IArtifactMeta> metas)
	{
		// This method is not an iterator, so EnumerateRecognizedText is called immediately and its
		// sequence is returned as is. The key-based GetItems above plays no part in this path.
		return FileFieldProvider.EnumerateRecognizedText(file, metas);
	}
}
