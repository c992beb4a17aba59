/*
 * Journal record that reports itself as a rollback journal header and holds its version, sector
 * size and raw payload.
 */
using Header = EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.Header;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure;

internal class JournalHeader : JournalRecord
{
	internal override Header.HeaderType GetHeaderType()
	{
		return Header.HeaderType.RollbackJournalHeader;
	}

	public int JournalVersion { get; set; }

	public byte[] Payload { get; set; }

	public int SectorSize { get; set; }

	/// <summary>
	/// Hides the base Kind, so a value set here is not seen when the object is read as a
	/// JournalRecord.
	/// </summary>
	public new int Kind { get; set; }
}
