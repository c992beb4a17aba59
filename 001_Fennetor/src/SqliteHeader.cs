/*
 * Holds parsed header values for a SQLite database file and its write-ahead log, plus a frame
 * record built from a single index. SqliteHeader and WalFileHeader are plain holders, filled
 * through setters and read back through getters, and each reports its kind through GetHeaderType.
 * Both hide inherited Sequence or Kind members with new ones, so which storage a call reaches
 * depends on the static type of the reference.
 */
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.Header;

/// <summary>
/// Structure, corresponds to the custom header (database header) of a database.
/// </summary>
public sealed class SqliteHeader : JournalRecord, DatabaseHeader
{
    private int pageSize;
    private int writeVersion;
    private int readVersion;
    private int reservedBytes;
    private int schemaCookie;
    private int kind;
    private string fileName;
    private string description;
    private string title;
    private HeaderOwner owner;

    /// <summary>
    /// Numeric fields start at -1 so an unset value differs from a real zero; the string fields
    /// stay null.
    /// </summary>
    public SqliteHeader()
    {
        // This writes the inherited member; the later Sequence assignment goes through the hiding
        // property and stores into schemaCookie instead.
        base.Sequence = -1;
        SetPageSize(-1);
        SetWriteVersion(-1);
        SetReadVersion(-1);
        SetReservedBytes(-1);
        Sequence = -1;
        // Kind here is the hiding property, so -1 lands in this class's kind field, not the base
        // one.
        Kind = -1;
        SetOwner(default(HeaderOwner));
    }

    internal override HeaderType GetHeaderType()
    {
        return HeaderType.SQLiteHeader;
    }

    public int GetPageSize()
    {
        return pageSize;
    }

    public void SetPageSize(int value)
    {
        pageSize = value;
    }

    public int GetWriteVersion()
    {
        return writeVersion;
    }

    public void SetWriteVersion(int value)
    {
        writeVersion = value;
    }

    public int GetReadVersion()
    {
        return readVersion;
    }

    public void SetReadVersion(int value)
    {
        readVersion = value;
    }

    public int GetReservedBytes()
    {
        return reservedBytes;
    }

    public void SetReservedBytes(int value)
    {
        reservedBytes = value;
    }

    public int GetSchemaCookie()
    {
        return schemaCookie;
    }

    /// <summary>
    /// Set-only; the stored value is read back through GetSchemaCookie. Through a JournalRecord
    /// reference, Sequence reaches the base member instead.
    /// </summary>
    public new int Sequence
    {
        set
        {
            schemaCookie = value;
        }
    }

    public new int Kind
    {
        get
        {
            return kind;
        }
        set
        {
            kind = value;
        }
    }

    public string GetFileName()
    {
        return fileName;
    }

    public void SetFileName(string value)
    {
        fileName = value;
    }

    public string GetDescription()
    {
        return description;
    }

    public void SetDescription(string value)
    {
        description = value;
    }

    public string GetTitle()
    {
        return title;
    }

    public void SetTitle(string value)
    {
        title = value;
    }

    public HeaderOwner GetOwner()
    {
        return owner;
    }

    public void SetOwner(HeaderOwner value)
    {
        owner = value;
    }
}

/// <summary>
/// The Write Ahead Log file contains a list of pages that were changed in a main database as a result of the COMMIT operations that were performed.
/// </summary>
internal sealed class WalFileHeader : JournalRecord
{
    /// <summary>
    /// Length in bytes of the WAL file header, which the SQLite file format fixes at 32.
    /// </summary>
    public const int HeaderLength = 32;

    /// <summary>
    /// Each field keeps exactly the array handed to its setter; nothing here decodes or checks the
    /// bytes.
    /// </summary>
    private byte[] magic;
    private byte[] formatVersion;
    private byte[] checkpointSequence;
    private byte[] firstSalt;
    private byte[] secondSalt;
    private byte[] checksum;

    public WalFileHeader()
    {
    }

    internal override HeaderType GetHeaderType()
    {
        return HeaderType.WalHeader;
    }

    public byte[] GetMagic()
    {
        return magic;
    }

    public void SetMagic(byte[] value)
    {
        magic = value;
    }

    public byte[] GetFormatVersion()
    {
        return formatVersion;
    }

    public void SetFormatVersion(byte[] value)
    {
        formatVersion = value;
    }

    public byte[] GetCheckpointSequence()
    {
        return checkpointSequence;
    }

    public void SetCheckpointSequence(byte[] value)
    {
        checkpointSequence = value;
    }

    public byte[] GetFirstSalt()
    {
        return firstSalt;
    }

    public void SetFirstSalt(byte[] value)
    {
        firstSalt = value;
    }

    public byte[] GetSecondSalt()
    {
        return secondSalt;
    }

    public void SetSecondSalt(byte[] value)
    {
        secondSalt = value;
    }

    /// <summary>
    /// Read-only; returns the array last passed to SetChecksum, or null if it was never called.
    /// </summary>
    public new byte[] Kind
    {
        get
        {
            return checksum;
        }
    }

    public void SetChecksum(byte[] value)
    {
        checksum = value;
    }
}

internal class PageReference : FrameRecordBase
{
    /// <summary>
    /// The one index is stored as both page number and frame number, so an index of 5 gives
    /// PageNumber 5 and FrameNumber 5, with no related table.
    /// </summary>
    public PageReference(long walFrameIndex)
    {
        this.HasRelatedTable = false;
        this.PageNumber = walFrameIndex;
        this.FrameNumber = walFrameIndex;
    }
}
