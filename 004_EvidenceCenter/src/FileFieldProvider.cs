/*
 * Builds search fields for a file record as property, type and value tuples: a timestamp and file
 * name from any key that is an IDbFile, and one combined text field. GetItemsFromFile delegates to
 * the static text builder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EvidenceCenter.Base;
using Fennetor.Core.DataModel;

internal sealed class FileFieldProvider : IFileItemProvider, IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction itemKey)
	{
		var file = itemKey as IDbFile;
		// Keys that are not files yield nothing rather than throwing.
		if (file == null)
			yield break;
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime), file.FileCreationTime);

		// A name is kept only for individual files and database table records; other modes still
		// emit the field, with a null value.
		string fileName = (file.ArtifactFileMode == ArtifactFileMode.IndividualFile) ? file.FileName : (file.ArtifactFileMode == ArtifactFileMode.DbTablesRecord) ? file.FileName : null;
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.GeneralFileName, typeof(string), fileName);
	}

	public static IEnumerable<Tuple<SearchProperty, Type, object>> EnumerateRecognizedText(IDbFile dbFile, IEnumerable<IArtifactMeta> textItems)
	{
		StringBuilder result = new StringBuilder();
		string recognizedText = dbFile.RecognizedText;
		if (string.IsNullOrEmpty(recognizedText) == false)
			result.AppendLine(recognizedText);
		string allText = dbFile.AllText;
		if (string.IsNullOrEmpty(allText) == false)
			result.AppendLine(allText);

		// Only a null textItems falls back to the file's streams; an empty collection adds no
		// comments.
		IEnumerable<IArtifactMeta> components = textItems ?? dbFile.GetStreams();
		foreach (var i in components)
		{
			string fragment = i.Comment;
			if (string.IsNullOrEmpty(fragment) == false)
				result.AppendLine(fragment);
		}
		// Exactly one tuple is yielded, holding an empty string when no text is found; each
		// fragment ends with a newline.
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Text, typeof(string), result.ToString());
	}

	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItemsFromFile(IDbFile dbFile, IEnumerable<IArtifactMeta> textItems)
	{
		return EnumerateRecognizedText(dbFile, textItems);
	}
}
