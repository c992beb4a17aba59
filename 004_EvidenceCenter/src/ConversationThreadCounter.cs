/*
 * Conversation counter variant with its own decoded table and key column names, and unlike the
 * contact counter it is not sealed.
 */
using System;
using System.Data;

public class ConversationThreadCounter : ConversationCounter<ConversationThreadCounter>
{
	private const string TableNameValue = "ConversationThreadConversationCount";
	[NonSerialized]
	internal string CachedTableName;

	public override string TableName
	{
		get
		{
			return ProfileHolder.DecodeString("", 12);
		}
	}

	protected override string GetPrimaryColumnName()
	{
		return ProfileHolder.DecodeString("", 6);
	}

	public static void SaveRecord(IDbTransaction transaction, IProfile profile)
	{
		// Removes this table's rows for the profile inside the caller's transaction, using a
		// decoded first argument.
		AggregateCountRecord<ConversationThreadCounter>.ExecuteInTransaction(transaction, ProfileHolder.DecodeString("", 10), AggregateCountRecord<ConversationThreadCounter>.GetProfileKey(profile));
	}

	public ConversationThreadCounter() {}
}
