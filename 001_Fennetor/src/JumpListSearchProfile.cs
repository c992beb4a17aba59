using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Analyzers;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.SystemFiles;

/// <summary>
/// This is the profile heuristic implementation for the jump list analyzer.
/// </summary>
internal sealed partial class JumpListSearchProfile : FileSystemProfileSource<JumpListProfile>
{
	#region // Constants

	/// <summary>
	/// Tables of known application identifiers, looked up by destination list file name.
	/// </summary>
	private static readonly IReadOnlyDictionary<string, string> AppIdTableA;
	private static readonly IReadOnlyDictionary<string, string> AppIdTableB;
	private static readonly IReadOnlyDictionary<string, string> AppIdTableC;
	private static readonly IReadOnlyDictionary<string, string> AppIdTableD;
	private static readonly IReadOnlyDictionary<string, string> AppIdTableE;
	private static readonly IReadOnlyDictionary<string, string> AppIdTableF;
	private static readonly IReadOnlyDictionary<string, string> AppIdTableG;
	private static readonly IReadOnlyDictionary<string, string> AppIdTableH;
	private static readonly IReadOnlyDictionary<string, string> AppIdTableI;
	private static readonly IReadOnlyDictionary<string, string> AppIdTableJ;
	private static readonly IReadOnlyDictionary<string, string> AppIdTableK;

	/// <summary>
	/// The automatic destination file extension.
	/// </summary>
	private const string AutomaticDestinationsSuffix = "automaticDestinations-ms";

	/// <summary>
	/// The custom destination file extension.
	/// </summary>
	private const string CustomDestinationsSuffix = "customDestinations-ms";

	/// <summary>
	/// The signature bytes expected at the end of the file.
	/// </summary>
	internal static readonly byte[] TrailerSignature;

	/// <summary>
	/// The minimum stream length in bytes.
	/// </summary>
	private static readonly int MinStreamLength;

	#endregion

	#region // Cached fields - Serialization issues

	/// <summary>
	/// The cached file name.
	/// </summary>
	[NonSerialized]
	private string cachedFileName;

	#endregion

	#region // Methods

	/// <summary>
	/// Checks whether the file name matches a destination list file.
	/// </summary>
	/// <param name="file">The file information.</param>
	/// <returns>Returns true if the file name matches, false otherwise.</returns>
	public static bool GetFilePath(FileInfo file)
		=> (NameMatcher.EqualsIgnoreCase(file.Name, KnownNames.File.AUTOMATIC_DESTINATION_LIST_PERCEIVED_NAME) ||
		   StringHelpers.EndsWithAny(file.Name, new[] { AutomaticDestinationsSuffix, CustomDestinationsSuffix }));

	/// <inheritdoc />
	public override ProfileSearchHeuristic ProfileSearchHeuristic {
		get {
			ProfileSearchHeuristic NameProfileHeuristic = new ProfileSearchHeuristic(FileName, (SQLiteFileHeuristic)null);
			ProfileSearchHeuristic DestinationListProfileHeuristic = new ProfileSearchHeuristic(FileName, (SQLiteFileHeuristic)null);
			DestinationListProfileHeuristic.Validators.Add(HasTrailerSignature); // adds trailer validation

			return MultiCriteriaProfileSearchHeuristic.Create(new[] { NameProfileHeuristic, DestinationListProfileHeuristic });
		}
	}

	/// <summary>
	/// Returns true if the stream ends with the trailer signature, false otherwise.
	/// </summary>
	/// <param name="fileStream">The destination list file stream to search for the trailer signature in.</param>
	/// <returns>True if the file stream ends with the trailer signature, false otherwise.</returns>
	internal static bool HasTrailerSignature(System.IO.Stream fileStream)
	{
		if (fileStream.Length < MinStreamLength) { return false; }

		byte[] magic = TrailerSignature;
		int magicLength = magic.Length;

		var header = new byte[magicLength];
		fileStream.Seek(-magicLength, System.IO.SeekOrigin.End);
		if (magicLength != fileStream.Read(header, 0, magicLength))
		{
			return false;
		}

		return ByteArrayHelper.MemCmp(header, magic, magicLength) == 0;
	}

	/// <inheritdoc />
	protected override JumpListProfile LoadProfile(IVolume processor, FileInfo fileInfo, DirectoryInfo sourceDirectoryInfo)
	{
		var appId = FindAppId(fileInfo.FullName);
		return new JumpListProfile(this, fileInfo, appId);
	}

	/// <summary>
	/// Gets the application identifier based on the name of the file.
	/// </summary>
	/// <param name="fileName">The file name.</param>
	/// <returns>The known application identifier, or the file name without extension if none is found.</returns>
	private static string FindAppId(string fileName)
	{
		string nameWithoutExtensions = Fennetor.IO.Path.GetFileNameWithoutExtension(fileName);
		string appId;
		if (AppIdTableA.TryGetValue(nameWithoutExtensions, out appId) ||
			AppIdTableD.TryGetValue(nameWithoutExtensions, out appId) ||
			AppIdTableB.TryGetValue(nameWithoutExtensions, out appId) ||
			AppIdTableC.TryGetValue(nameWithoutExtensions, out appId) ||
			AppIdTableK.TryGetValue(nameWithoutExtensions, out appId) ||
			AppIdTableJ.TryGetValue(nameWithoutExtensions, out appId) ||
			AppIdTableI.TryGetValue(nameWithoutExtensions, out appId) ||
			AppIdTableH.TryGetValue(nameWithoutExtensions, out appId) ||
			AppIdTableG.TryGetValue(nameWithoutExtensions, out appId) ||
			AppIdTableF.TryGetValue(nameWithoutExtensions, out appId) ||
			AppIdTableE.TryGetValue(nameWithoutExtensions, out appId))
		{
			return appId;
		}

		return nameWithoutExtensions;
	}

	#endregion
}
