/*
 * Streams MD5 and SHA1 strings out of a JSON hash list, taking them from the objects of the array
 * that follows the Media property. IsAvailable opens its own reader on the path, skips one line
 * and accepts the file when the next trimmed line begins with an OData metadata key.
 * GetHashEntries reads lazily from the reader opened in the constructor, which Dispose closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

internal sealed class MediaHashReader : HashListLoader
{
	private class Hash
	{
		public string MD5 { get; set; }

		public string SHA1 { get; set; }
	}

	private const string MediaProperty = "Media";

	private static readonly Fennetor.Core.Analyzers.HashAlgorithmType[] SupportedTypes;

	private readonly Fennetor.IO.StreamReader streamReader;

	private readonly string path;

	private bool ready;

	private readonly char[] trimChars = new char[6] { '"', ',', ':', ' ', '\r', '\n' };

	private readonly string[] metadataPrefixes = new string[2] { "odata.metadata", "@odata.context" };

	protected override bool IsAvailable()
	{
		using (Fennetor.IO.StreamReader strm = new Fennetor.IO.StreamReader(path))
		{
			if (strm.ReadLine() == null)
			{
				return false;
			}
			string version = HashListLoader.ReadTrimmedLine(strm).Trim(trimChars);
			// A second line such as "@odata.context": "x", trims to start with @odata.context and
			// matches.
			return metadataPrefixes.Any((string prefix) => version.StartsWith(prefix));
		}
	}

	protected override bool CanLoad()
	{
		return ready;
	}

	protected override void SetReady(bool value)
	{
		ready = value;
	}

	protected override IReadOnlyCollection<Fennetor.Core.Analyzers.HashAlgorithmType> GetSupportedTypes()
	{
		return SupportedTypes;
	}

	protected override IEnumerable<Tuple<Fennetor.Core.Analyzers.HashAlgorithmType, string>> GetHashEntries()
	{
		// Readiness is set only here, so a pass that exhausts the stream leaves CanLoad false
		// until the next enumeration begins.
		if (streamReader.EndOfStream)
		{
			SetReady(true);
			yield break;
		}
		using (JsonTextReader reader = new JsonTextReader(streamReader)
		{
			CloseInput = false
		})
		{
			// Skips tokens until one whose value equals Media; the following Read moves onto the
			// array start.
			while (reader.Read() && (reader.Value == null || !reader.Value.Equals(MediaProperty)))
			{
			}
			reader.Read();
			JsonSerializer serializer = new JsonSerializer();
			// Each pass reads one element; an object holding both hashes yields two tuples.
			while (reader.Read() && reader.TokenType != JsonToken.EndArray)
			{
				Hash hash;
				try
				{
					hash = serializer.Deserialize<Hash>(reader);
				}
				catch (JsonReaderException)
				{
					AppServices.SecondaryStore.LogError("JSON is invalid, file cannot be parsed");
					// Seeking to the end and dropping buffered text makes the next call see
					// EndOfStream and set ready.
					streamReader.BaseStream.Seek(0L, SeekOrigin.End);
					streamReader.DiscardBufferedData();
					break;
				}
				if (hash.MD5 != null)
				{
					yield return new Tuple<Fennetor.Core.Analyzers.HashAlgorithmType, string>(Fennetor.Core.Analyzers.HashAlgorithmType.MD5, hash.MD5);
				}
				if (hash.SHA1 != null)
				{
					yield return new Tuple<Fennetor.Core.Analyzers.HashAlgorithmType, string>(Fennetor.Core.Analyzers.HashAlgorithmType.SHA1, hash.SHA1);
				}
			}
		}
	}

	public override void Dispose()
	{
		if (streamReader != null)
		{
			streamReader.Dispose();
		}
	}

	static MediaHashReader()
	{
		SupportedTypes = new Fennetor.Core.Analyzers.HashAlgorithmType[2]
		{
			Fennetor.Core.Analyzers.HashAlgorithmType.MD5,
			Fennetor.Core.Analyzers.HashAlgorithmType.SHA1
		};
	}

	public MediaHashReader(string path)
		: base(path)
	{
		this.path = path;
		this.streamReader = new Fennetor.IO.StreamReader(path);
	}
}
