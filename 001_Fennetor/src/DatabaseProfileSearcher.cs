/*
 * Collects messenger profiles by scanning database files in a fixed subfolder of each user account
 * folder and pulling distinct names out of each file's binary structure. EnumerateProfiles2
 * filters the folder, runs ReadUniqueStrings on each file through a logged handler, joins the
 * names and builds one profile per file that yields any text. ReadUniqueStrings reads a base
 * length from the header and derives the first entry and the entry count from it. It then walks a
 * chain of entries, following each entry's Secondary field. Entries that carry the marker bytes
 * give a UTF-16 name, which ParseRecordName splits.
 */
using Fennetor.Core.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.Core.Evidence;
using Fennetor.IO;
using DirectoryInfo = Fennetor.IO.DirectoryInfo;
using FileInfo = Fennetor.IO.FileInfo;

internal sealed class DatabaseProfileSearcher : MessengerSearcherBase, IMessengerProfile
{
	private const string MainFolderPath = @"Mra\Base";
	private const string FileToScan = "Mra.dbs";
	private const long STRUCTURE_MINI_SUCTIONS_POINTER_OFFSET = 0x10;
	/// <summary>
	/// This offset and the next are added to the value stored in table slot 1, not used as absolute
	/// positions.
	/// </summary>
	private const long STRUCTURE_FAT_MINI_SECTORS_POINTER_OFFSET = 0x20;
	private const long STRUCTURE_DIRECTORY_STRUCTURE_POINTER_OFFSET = 0x2c;

	/// <summary>
	/// UTF-16 bytes of the marker that HasMagicAt compares at each entry.
	/// </summary>
	private static readonly byte[] Unix = Encoding.Unicode.GetBytes(ProfileHelper.TransformText("", 11));

	public override MessengerType GetMessengerType()
	{
		return MessengerType.LifeSpace;
	}

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo messengerUserAccountFolder,
		IList<string> criteria, int index, IList<IProfile> processedProfiles, ITaskLogger options)
	{
		if (!IsMraFolder(messengerUserAccountFolder))
			yield break;

		foreach (FileInfo databaseFile in messengerUserAccountFolder.GetFiles(MainFolderPath))
		{
			using (databaseFile)
			{
				// An empty list is passed as the fallback value, and names are joined with single
				// spaces, so {"a","b"} becomes "a b".
				string appId = string.Join(" ", ExceptionHelper.SafeLoggedHandler(options,
					() => ReadUniqueStrings(databaseFile), new List<string>(), ex => false, null));

				if (string.IsNullOrEmpty(appId))
					continue;

				yield return ImProfileFactory.CreateFromStrings(this, databaseFile.FullName, appId, context);
			}
		}
	}

	internal static IEnumerable<string> ReadUniqueStrings(FileInfo file)
	{
		var names = new HashSet<string>();
		using (FileStream fs = file.OpenRead())
		{
			uint miniSectorLength = ReadTableCount(fs);
			uint entryStart = ReadNameTableOffset(fs, miniSectorLength);
			uint entryCount = ReadDataTableOffset(fs, miniSectorLength);
			var visitedEntries = new HashSet<uint>();

			// The count check runs first, and visitedEntries.Add returns false for a revisited
			// entry, so a chain that loops back ends the walk.
			for (uint i = 0; i < entryCount && visitedEntries.Add(entryStart); i++)
			{
				// With miniSectorLength 0x200 and entryStart 3, the slot at 0x20C is read, and a
				// stored 0x1000 gives address 0x1004.
				uint address = ReadFieldOffset(fs, miniSectorLength, entryStart);
				if (HasMagicAt(fs, address))
				{
					RecordName record = ParseRecordName(ReadNameAt(fs, address));
					if (!string.IsNullOrEmpty(record.Name))
						names.Add(record.Name);
				}

				// The next entry is taken even when the marker check failed.
				entryStart = ReadEntryRef(fs, address, 0).Secondary;
			}
		}

		return names;
	}

	internal static byte[] ReadBytes(FileStream fs, int length)
	{
		var bytes = new byte[length];
		// Null is returned only when nothing is read; a short read returns the full array with
		// zero bytes at the end.
		if (fs.Read(bytes, 0, length) > 0)
			return bytes;
		return null;
	}

	internal static uint ReadTableCount(FileStream fs)
	{
		fs.Position = STRUCTURE_MINI_SUCTIONS_POINTER_OFFSET;
		return BitConverter.ToUInt32(ReadBytes(fs, 4), 0);
	}

	internal static uint ReadNameTableOffset(FileStream fs, uint sectorLength)
	{
		// Slot 1 sits at sectorLength + 4, and its value is added to 0x2c.
		fs.Position = STRUCTURE_DIRECTORY_STRUCTURE_POINTER_OFFSET + ReadUInt32At(fs, sectorLength, 0x1);
		return BitConverter.ToUInt32(ReadBytes(fs, 4), 0);
	}

	internal static uint ReadDataTableOffset(FileStream fs, uint sectorLength)
	{
		fs.Position = STRUCTURE_FAT_MINI_SECTORS_POINTER_OFFSET + ReadUInt32At(fs, sectorLength, 0x1);
		return BitConverter.ToUInt32(ReadBytes(fs, 4), 0);
	}

	internal static uint ReadFieldOffset(FileStream fs, uint miniSectorLength, uint location)
	{
		return 4 + ReadUInt32At(fs, miniSectorLength, location);
	}

	internal static bool HasMagicAt(FileStream fs, uint mraNumber)
	{
		fs.Position = 0x190u + mraNumber;
		var readBytes = ReadBytes(fs, Unix.Length);
		// Only as many bytes as both arrays hold are compared.
		return ByteArrayHelper.MemCmp(readBytes, Unix, System.Math.Min(Unix.Length, readBytes.Length)) == 0;
	}

	internal static uint ReadUInt32At(FileStream fs, uint sectorLength, uint location)
	{
		// Slots are 4 bytes wide, counted from sectorLength.
		fs.Position = sectorLength + location * 4;
		return BitConverter.ToUInt32(ReadBytes(fs, 4), 0);
	}

	internal static EntryRef ReadEntryRef(FileStream fs, uint entryLength, uint entryStart)
	{
		// Three consecutive 32-bit values are read; the caller passes 0 as entryLength, so reading
		// starts at entryStart.
		fs.Position = entryStart + entryLength;
		var primary = BitConverter.ToUInt32(ReadBytes(fs, 4), 0);
		var secondary = BitConverter.ToUInt32(ReadBytes(fs, 4), 0);
		var tertiary = BitConverter.ToUInt32(ReadBytes(fs, 4), 0);

		return new EntryRef(primary, secondary, tertiary);
	}

	internal static string ReadNameAt(FileStream fs, uint addr)
	{
		fs.Position = addr + 422u;
		return ReadUnicodeString(fs);
	}

	internal static RecordName ParseRecordName(string name)
	{
		int prevIdIndex = NameMatcher.IndexOf(name, ProfileHelper.TransformText("", 17), 0);
		int startIndex = prevIdIndex == -1 ? 0 : prevIdIndex + 1;
		// The search resumes just past the first match, so the id is split off at the second
		// occurrence when there is one.
		int idIndex = NameMatcher.IndexOf(name, ProfileHelper.TransformText("", 17), startIndex);

		if (idIndex == -1)
		{
			// LastIndexOf searches backward from startIndex; for "_x" it finds 0, the empty prefix
			// passes the digit test, and the result is Name "" and Id "x", which ReadUniqueStrings
			// skips.
			idIndex = name.LastIndexOf('_', startIndex);
			if (idIndex < 0 || !name.Substring(0, idIndex).All(char.IsDigit))
				return new RecordName { Name = name, Id = string.Empty };
		}

		return new RecordName { Name = name.Substring(0, idIndex), Id = name.Substring(idIndex + 1, name.Length - idIndex - 1) };
	}

	private static bool IsMraFolder(DirectoryInfo directoryInfo)
	{
		// True when the full path does not contain the text.
		return !NameMatcher.Contains(directoryInfo.FullName, ProfileHelper.TransformText("", 10));
	}

	private static string ReadUnicodeString(FileStream fs)
	{
		char current = Encoding.Unicode.GetChars(ReadBytes(fs, 2)).FirstOrDefault();
		var builder = new StringBuilder();
		// The loop stops at a zero character or when the position reaches the stream length, and
		// the character read last in that case is not appended.
		while (current != 0 && fs.Length != fs.Position)
		{
			builder.Append(current);
			current = Encoding.Unicode.GetChars(ReadBytes(fs, 2)).FirstOrDefault();
		}

		return builder.ToString();
	}

	/// <summary>
	/// Only Secondary is used here, as the link to the next entry.
	/// </summary>
	internal struct EntryRef
	{
		public uint Primary;
		public uint Secondary;
		public uint Tertiary;

		public EntryRef(uint primary, uint secondary, uint tertiary)
		{
			Primary = primary;
			Secondary = secondary;
			Tertiary = tertiary;
		}
	}
}
