/*
 * Abstract base for journal records, holding the sequence, timestamp and kind that subclasses
 * share.
 */
using Header = EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.Header;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure;

public abstract class JournalRecord
{
	/// <summary>
	/// Each subclass names its own header type.
	/// </summary>
	internal abstract Header.HeaderType GetHeaderType();

	public int Sequence { get; set; }

	public long Timestamp { get; set; }

	internal int Kind { get; set; }

	protected JournalRecord()
	{
	}
}
