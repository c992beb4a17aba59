using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Serves link files (shortcuts) both as profile items and from their stored file: the machine, drive and network card the target lay on. Keys of any other kind yield nothing.
/// </summary>
internal sealed class DbFileEvidenceSourceAlpha : IFileItemProvider, IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		IFileLink link = key as IFileLink;
		if (link == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), link.FileCreationTime);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileName, typeof(string), link.FileName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileLocation, typeof(string), link.GuiFriendlyFilePath);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.NetBiosName, typeof(string), link.NetBiosName);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.DriveLabel, typeof(string), link.DriveLabel);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.VolumeSerialNumber, typeof(long), link.VolumeSerialNumber);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.NewMacAddress, typeof(string), link.NewMacAddress);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.OriginMacAddress, typeof(string), link.OriginMacAddress);
	}

	/// <summary>
	/// The stored file adds its recognized text, as for other files.
	/// </summary>
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItemsFromFile(IDbFile file, IEnumerable<IArtifactMeta> metas)
	{
		return FileFieldProvider.EnumerateRecognizedText(file, metas);
	}
}
