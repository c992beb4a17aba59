/*
 * Holds per-profile contact connection figures (contact and connected counts, a report level, an
 * attempt count, and first and last seen times) and maps them to and from a database row through
 * the ProfileRecord2 base. GetSpecificFieldsToStore and GetSpecificValuesToStore each add six
 * entries after the base entries. Those entries pair up by position, so the two arrays must stay
 * in the same order. InitializeSpecificByReader reads the same six columns back before it passes
 * the reader on to the base. SaveProfile works on the table as a whole and removes rows for one
 * profile inside the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base.Entities;

public sealed class ContactConnectionStatistics : ProfileRecord2<ContactConnectionStatistics> {
	private const string EntityName = "ContactConnectionStatistics";

	private int contactCount;

	private int connectedCount;

	private ReportLevel statistics;

	private int attempts;

	private DateTime firstSeen;

	private DateTime lastSeen;

	[NonSerialized]
	internal string cachedLabel;

	/// <summary>
	/// Starts as Unknown, and GetSpecificValuesToStore does not write it, so only SetKeyType here
	/// changes it.
	/// </summary>
	private KeyAbstractionType keyType = KeyAbstractionType.Unknown;

	/// <summary>
	/// Filled through AddContactConnection, and neither the store methods nor the reader method
	/// here read or write it.
	/// </summary>
	public IList<IContactConnection> contactConnections = new List<IContactConnection>();

	[Obsolete("Used only by ORM")]
	public ContactConnectionStatistics() {
	}

	/// <summary>
	/// baseDiskId goes to the base profile id and entityDiskId to this record's own disk id. The
	/// other arguments are assigned unchanged, with no range checks, so a lastSeen earlier than
	/// firstSeen is accepted.
	/// </summary>
	public ContactConnectionStatistics(int contactCount, int connectedCount, ReportLevel statistics, int attempts, DateTime firstSeen, DateTime lastSeen, int baseDiskId, int entityDiskId) {
		SetContactCount(contactCount);
		SetConnectedCount(connectedCount);
		SetStatistics(statistics);
		SetAttempts(attempts);
		SetFirstSeen(firstSeen);
		SetLastSeen(lastSeen);
		base.SetProfileId(baseDiskId);
		this.SetDiskId(entityDiskId);
	}

	public int GetContactCount() {
		return contactCount;
	}

	public void SetContactCount(int value) {
		contactCount = value;
	}

	public int GetConnectedCount() {
		return connectedCount;
	}

	public void SetConnectedCount(int value) {
		connectedCount = value;
	}

	public ReportLevel GetStatistics() {
		return statistics;
	}

	public void SetStatistics(ReportLevel value) {
		statistics = value;
	}

	public int GetAttempts() {
		return attempts;
	}

	public void SetAttempts(int value) {
		attempts = value;
	}

	public DateTime GetFirstSeen() {
		return firstSeen;
	}

	public void SetFirstSeen(DateTime value) {
		firstSeen = value;
	}

	public DateTime GetLastSeen() {
		return lastSeen;
	}

	public void SetLastSeen(DateTime value) {
		lastSeen = value;
	}

	public KeyAbstractionType GetKeyType() {
		return keyType;
	}

	public void SetKeyType(KeyAbstractionType value) {
		keyType = value;
	}

	public override EvidenceCenter.Database.DbGroup DbGroup {
		get {
			return EvidenceCenter.Database.DbGroup.Aggregate;
		}
	}

	public override string TableName {
		get {
			int num = 0;
			return ProfileHolder.DecodeString("Rt\u0003L#|eE\u0012!n>{\u0013L+p? }\u0004J>q>y\u001cQ(w8{\u0005^'|?~\u0006^#qMj\u0005", num);
		}
	}

	protected override IEnumerable<string> GetSpecificFieldsToStore(EvidenceCenter.Database.DbEngine dbEngine) {
		int num = 3;
		// Six column names follow the base columns, and their order must match the six values in
		// GetSpecificValuesToStore, because names and values are paired by position.
		return Enumerable.Concat(base.GetSpecificFieldsToStore(dbEngine), new string[6]
		{
			ProfileHolder.DecodeString("Rt\u0003L#|eE\t0y='l\u0002_!\u007f(~\u0013Q!q='\u001cT'{+y\u0011R+", num),
			ProfileHolder.DecodeString("Rt\u0003L#|eE\u00110'?:\u001cT'{+y\u0011R+", num),
			ProfileHolder.DecodeString("Rt\u0003L#|eE\r'|?~\u0006^#q?{", num),
			ProfileHolder.DecodeString("Rt\u0003L#|eE\u001b0y>l\u0010", num),
			ProfileHolder.DecodeString("Rt\u0003L#|eE\u001b0y%x\u0010F+|~", num),
			ProfileHolder.DecodeString("Rt\u0003L#|eD\u00181{?~:D'u}u&M!q+~\u007f^!~?~c^h'~?l{Y\u0002&?~8^+", num)
		});
	}

	protected override IEnumerable<object> GetSpecificValuesToStore(EvidenceCenter.Database.DbEngine dbEngine) {
		// Statistics is passed as the ReportLevel value itself, while InitializeSpecificByReader
		// reads that column back as an int and casts it.
		return Enumerable.Concat(base.GetSpecificValuesToStore(dbEngine), new object[6] { GetContactCount(), GetConnectedCount(), GetStatistics(), GetAttempts(), GetFirstSeen(), GetLastSeen() });
	}

	protected override ContactConnectionStatistics InitializeSpecificByReader(EvidenceCenter.Database.DbEngine dbEngine, IDataReader reader, object additionalArg) {
		int num = 11;
		SetContactCount(DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("Rt\u0003L#|eE\t0y='l\u0002_!\u007f(~\u0013Q!q='\u001cT'{+y\u0011R+", num)));
		SetConnectedCount(DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("Rt\u0003L#|eE\u00110'?:\u001cT'{+y\u0011R+", num)));
		SetStatistics((ReportLevel)DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("Rt\u0003L#|eE\r'|?~\u0006^#q?{", num)));
		SetAttempts(DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString("Rt\u0003L#|eE\u001b0y>l\u0010", num)));
		SetFirstSeen(DataReaderExtensions2.GetDateTime(reader, ProfileHolder.DecodeString("Rt\u0003L#|eE\u001b0y%x\u0010F+|~", num)));
		SetLastSeen(DataReaderExtensions2.GetDateTime(reader, ProfileHolder.DecodeString("Rt\u0003L#|eD\u00181{?~:D'u}u&M!q+~\u007f^!~?~c^h'~?l{Y\u0002&?~8^+", num)));
		// The base step runs after the six columns are set, and its return value is the result of
		// this method.
		return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
	}

	public void AddContactConnection(IContactConnection connection) {
		contactConnections.Add(connection);
	}

	public static void SaveProfile(IDbTransaction transaction, IProfile profile) {
		int num = 3;
		// Deletes rows that match the given profile's keys within the caller's transaction, and
		// this method inserts nothing.
		AppServices.GetNetworkFilter().ModelHelper.DeleteByKeysInTransaction(transaction, ProfileHolder.DecodeString("Rt\u0003L#|eE\u0012!n>{\u0013L+p? }\u0004J>q>y\u001cQ(w8{\u0005^'|?~\u0006^#qMj\u0005", num), ProfileHolder.DecodeString("Rt\u0003L#|eP\u0010k|%~\u000bP%", num), new IProfile[] { profile });
	}
}
