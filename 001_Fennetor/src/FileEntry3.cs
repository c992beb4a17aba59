/*
 * Parses one file entry from a binary stream: a fixed prefix with a tag, a UTF-16 name and flags,
 * then four size-prefixed blocks decoded by Envelope, RecordFactory2 and SectionReader. The
 * encryption decision is made once from the flags and handed to every block parser. Blocks are
 * consumed strictly in sequence.
 */
using System;
using System.Text;

internal class FileEntry3
{
	private uint tag;

	private uint flags;

	private bool isEncrypted;

	private Envelope header;

	private Envelope body;

	private RecordFactory2 records;

	private SectionReader sections;

	private string name;

	[NonSerialized]
	private string extra;

	public bool IsEncrypted
	{
		get
		{
			return isEncrypted;
		}
		private set
		{
			isEncrypted = value;
		}
	}

	public Envelope Header
	{
		get
		{
			return header;
		}
		private set
		{
			header = value;
		}
	}

	public Envelope Body
	{
		get
		{
			return body;
		}
		private set
		{
			body = value;
		}
	}

	public string Name
	{
		get
		{
			return name;
		}
		private set
		{
			name = value;
		}
	}

	public static FileEntry3 Read(Fennetor.IO.BinaryReader reader, bool forceEncrypted)
	{
		try
		{
			System.IO.BinaryReader input = reader;
			FileEntry3 entry = new FileEntry3();
			entry.tag = input.ReadUInt32();
			input.ReadUInt64();
			// The name takes exactly 72 bytes, i.e. 36 UTF-16 characters; any zero padding stays
			// in the decoded string.
			byte[] bytes = input.ReadBytes(72);
			entry.Name = Encoding.Unicode.GetString(bytes);
			input.ReadUInt64();
			entry.flags = input.ReadUInt32();
			// Bit 0x4 marks encryption: flags 0x6 gives true, while 0x2 gives false unless
			// forceEncrypted is set.
			entry.IsEncrypted = (entry.flags & 4) == 4 | forceEncrypted;
			// All four sizes come before the blocks, which then follow back to back in this same
			// order.
			ulong headerSize = input.ReadUInt64();
			ulong bodySize = input.ReadUInt64();
			ulong recordsSize = input.ReadUInt64();
			ulong sectionsSize = input.ReadUInt64();

			// Each block is copied into its own stream, so its parser cannot read past it; a zero
			// size leaves the matching member null.
			if (headerSize > 0)
			{
				using (Fennetor.IO.MemoryStream stream = new Fennetor.IO.MemoryStream(input.ReadBytes((int)headerSize)))
				using (Fennetor.IO.BinaryReader blockReader = new Fennetor.IO.BinaryReader(stream))
				{
					entry.Header = Envelope.Read(blockReader, entry.IsEncrypted, forceEncrypted);
				}
			}

			if (bodySize > 0)
			{
				using (Fennetor.IO.MemoryStream stream = new Fennetor.IO.MemoryStream(input.ReadBytes((int)bodySize)))
				using (Fennetor.IO.BinaryReader blockReader = new Fennetor.IO.BinaryReader(stream))
				{
					entry.Body = Envelope.Read(blockReader, entry.IsEncrypted, forceEncrypted);
				}
			}

			if (recordsSize > 0)
			{
				using (Fennetor.IO.MemoryStream stream = new Fennetor.IO.MemoryStream(input.ReadBytes((int)recordsSize)))
				using (Fennetor.IO.BinaryReader blockReader = new Fennetor.IO.BinaryReader(stream))
				{
					entry.records = RecordFactory2.Parse(blockReader, entry.IsEncrypted);
				}
			}

			if (sectionsSize > 0)
			{
				using (Fennetor.IO.MemoryStream stream = new Fennetor.IO.MemoryStream(input.ReadBytes((int)sectionsSize)))
				using (Fennetor.IO.BinaryReader blockReader = new Fennetor.IO.BinaryReader(stream))
				{
					entry.sections = SectionReader.Parse(blockReader, entry.IsEncrypted);
				}
			}

			return entry;
		}
		catch
		{
			return null;
		}
	}
}
