/*
 * Holds metadata for one attached file, copies its content into case storage and reads it back
 * from there. The constructor stores the case id in Version, and the imports later use it to
 * choose where the data goes. ImportFile and ImportBytes write the data and record three things:
 * its byte count in Flags, the absolute stored path in a private field and the relative path in
 * Comment. ReadData relies on the byte count and the absolute path, so it returns an empty array
 * until an import with non-empty input has run.
 */
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.ExplicitPath;
using EvidenceCenter.Helpers;

public class Attachment : IFileMetadata2
{
	private int version;

	private int order;

	private int index;

	private int offset;

	private ulong size;

	private string name;

	private string fullFilePath;

	private string comment;

	private int flags;

	private ServiceState attributes;

	private string signature;

	private string label;

	private string hash = string.Empty;

	public int Version
	{
		get
		{
			return version;
		}
		private set
		{
			version = value;
		}
	}

	internal int Order
	{
		get
		{
			return order;
		}
		set
		{
			order = value;
		}
	}

	public int Index
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}

	public int Offset
	{
		get
		{
			return offset;
		}
		set
		{
			offset = value;
		}
	}

	public ulong Size
	{
		get
		{
			return size;
		}
		set
		{
			size = value;
		}
	}

	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	public string Hash
	{
		get
		{
			return hash;
		}
		set
		{
			// Null becomes an empty string, so Hash never returns null, matching the field's
			// initial value.
			hash = value ?? string.Empty;
		}
	}

	public string Comment
	{
		get
		{
			return comment;
		}
		private set
		{
			comment = value;
		}
	}

	public int Flags
	{
		get
		{
			return flags;
		}
		set
		{
			flags = value;
		}
	}

	public ServiceState Attributes
	{
		get
		{
			return attributes;
		}
		set
		{
			attributes = value;
		}
	}

	public string Signature
	{
		get
		{
			return signature;
		}
		set
		{
			signature = value;
		}
	}

	public string Label
	{
		get
		{
			return label;
		}
		private set
		{
			label = value;
		}
	}

	public Attachment(int thingsCaseId, string name, int size = 0, string signature = null)
	{
		Version = thingsCaseId;
		Name = name;
		// The size argument lands in Flags, the same field each import later overwrites with the
		// real byte count.
		Flags = size;
		Signature = signature;
	}

	/// <summary>
	/// Clearing Flags and the path makes ReadData return an empty array instead of data from an
	/// earlier import.
	/// </summary>
	private void ResetData()
	{
		Flags = 0;
		fullFilePath = string.Empty;
		Comment = string.Empty;
	}

	public void ImportFile(FileInfo data)
	{
		if (data == null || !data.Exists || data.Length == 0L)
		{
			ResetData();
			return;
		}
		// The length is recorded before storing, so ReadData treats this attachment as having data
		// once the path is set below.
		Flags = (int)data.Length;
		using (FileStream fileStream = data.OpenRead())
		{
			// The extension is taken from Name, and the stream is copied into storage under the
			// case id held in Version.
			FilePathPair filePathPair = CaseStorage.CreateCaseItemFromStreamById(Version, CaseDataItemType.Embedded, Path.GetExtension(Name, isDotRequired: true), fileStream);
			fullFilePath = (string)filePathPair.FullFilePath;
			Comment = ((BasePath)filePathPair.RelativeFilePath).Value;
		}
	}

	public void ImportBytes(byte[] data)
	{
		if (data == null || data.Length == 0)
		{
			ResetData();
			return;
		}
		Flags = data.Length;
		FilePathPair filePathPair = CaseStorage.CreateCaseItemFromBytesById(Version, CaseDataItemType.Embedded, Path.GetExtension(Name, isDotRequired: true), data);
		fullFilePath = (string)filePathPair.FullFilePath;
		Comment = ((BasePath)filePathPair.RelativeFilePath).Value;
	}

	public byte[] ReadData()
	{
		// Flags of 0 means nothing was imported, and a stored file deleted from disk also gives an
		// empty array.
		if (Flags == 0 || !File.Exists(fullFilePath))
		{
			return new byte[0];
		}
		try
		{
			return File.ReadAllBytes(fullFilePath);
		}
		catch
		{
			((IBasicLogger)AppServices.SecondaryStore).LogMessage("Attachment data for '{0}' cannot be read. Probably blocked by anti-virus.", new object[] { Name });
			// Any read failure is logged with the attachment name and handled like missing data,
			// so the exception does not reach callers.
			return new byte[0];
		}
	}
}
