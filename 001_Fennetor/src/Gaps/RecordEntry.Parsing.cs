using System;
using System.Collections;
using System.Collections.Generic;
using Fennetor.IO;

public partial class RecordEntry
{
    static RecordEntry()
    {
        // Shell folder identifiers of the root, volume and control panel items, by the GUID's
        // lower-case "D" form (the form Guid.ToString gives).
        guidNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "20d04fe0-3aea-1069-a2d8-08002b30309d", "My Computer" },
            { "450d8fba-ad25-11d0-98a8-0800361b1103", "My Documents" },
            { "208d2c60-3aea-1069-a2d7-08002b30309d", "My Network Places" },
            { "f02c1a0d-be21-4350-88b0-7367fc96ef3c", "Network" },
            { "645ff040-5081-101b-9f08-00aa002f954e", "Recycle Bin" },
            { "21ec2020-3aea-1069-a2dd-08002b30309d", "Control Panel" },
            { "26ee0668-a00a-44d7-9371-beb064c98683", "Control Panel" },
            { "871c5380-42a0-1069-a2ea-08002b30309d", "Internet Explorer" },
            { "59031a47-3f72-44a7-89c5-5595fe6b30ee", "Users Files" },
            { "031e4825-7b94-4dc3-b131-e946b44c8dd5", "Libraries" },
            { "35786d3c-b075-49b9-88dd-029876e11c01", "Portable Devices" },
            { "ed228fdf-9ea8-4870-83b1-96b02cfe0d52", "My Games" },
            { "b4bfcc3a-db2c-424c-b029-7fe99a87c641", "Desktop" },
            { "374de290-123f-4565-9164-39c4925e467b", "Downloads" },
            { "d3162b92-9365-467a-956b-92703aca08af", "Documents" },
            { "088e3905-0323-4b02-9826-5d99428e115f", "Downloads" },
            { "24ad3ad4-a569-4530-98e1-ab02f9417aa8", "Pictures" },
            { "3dfdf296-dbec-4fb4-81d1-6a3438bcf4de", "Music" },
            { "f86fa3ab-70d2-4fc7-9c99-fcbf05467f3a", "Videos" },
            { "679f85cb-0220-4080-b29b-5540cc05aab6", "Quick Access" },
            { "4234d49b-0245-4df3-b780-3893943456e1", "Applications" },
            { "2227a280-3aea-1069-a2de-08002b30309d", "Printers" },
            { "018d5c66-4533-4307-9b53-224de2ed1fe6", "OneDrive" },
        };
    }

    /// <summary>
    /// Converts a FAT date and time (date in the low 16 bits, time in the high 16 bits, as shell
    /// items store them) to a UTC date; zero or an impossible value gives DateTime.MinValue.
    /// </summary>
    internal static DateTime FromFatDateTime(uint fatDateTime)
    {
        int date = (int)(fatDateTime & 0xFFFF);
        int time = (int)(fatDateTime >> 16);
        int day = date & 0x1F;
        int month = (date >> 5) & 0x0F;
        int year = 1980 + (date >> 9);
        int second = (time & 0x1F) * 2;
        int minute = (time >> 5) & 0x3F;
        int hour = time >> 11;
        if (day < 1 || month < 1 || month > 12 || day > DateTime.DaysInMonth(year, month) || hour > 23 || minute > 59 || second > 59)
        {
            return DateTime.MinValue;
        }
        return new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
    }

    /// <summary>
    /// The last-modification time of a file entry, a FAT date and time.
    /// </summary>
    protected static DateTime ToDateTime(uint fatDateTime)
    {
        return FromFatDateTime(fatDateTime);
    }

    /// <summary>
    /// The filter ParseValid applies: unrecognised items come out of the parse as null.
    /// </summary>
    private sealed class NullGuard
    {
        public static readonly NullGuard Instance = new NullGuard();

        public static Func<RecordEntry, bool> IsPresentPredicate;

        internal bool IsPresent(RecordEntry entry)
        {
            return entry != null;
        }
    }

    /// <summary>
    /// The items of a shell item list from StartOffset on, one for each item read (null for an
    /// item of a class no reader knows), up to the terminal empty item or the end of the data.
    /// </summary>
    private sealed class EntryIterator : IEnumerable<RecordEntry>
    {
        // The compiler's state of an enumerable that has not been enumerated yet (-2); every
        // enumeration starts again at StartOffset.
        private readonly int initialState;

        public byte[] Data { get; set; }

        public int StartOffset { get; set; }

        public EntryIterator(int state)
        {
            initialState = state;
        }

        public IEnumerator<RecordEntry> GetEnumerator()
        {
            int offset = StartOffset;
            ushort size;
            RecordEntry item;
            while (RecordEntry.TryParseEntry(Data, offset, out size, out item))
            {
                yield return item;
                offset += size;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The recognised items of a shell item list from StartOffset on; items no reader knows are
    /// stepped over.
    /// </summary>
    private sealed class EntryEnumerator : IEnumerable<RecordEntry>
    {
        // The compiler's state of an enumerable that has not been enumerated yet (-2).
        private readonly int initialState;

        public byte[] Data { get; set; }

        public int StartOffset { get; set; }

        public EntryEnumerator(int state)
        {
            initialState = state;
        }

        public IEnumerator<RecordEntry> GetEnumerator()
        {
            int offset = StartOffset;
            ushort size;
            RecordEntry item;
            while (RecordEntry.TryParseEntry(Data, offset, out size, out item))
            {
                if (item != null)
                {
                    yield return item;
                }
                offset += size;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
