/*
 * Concrete conversation counter whose table and key column names come from
 * ProfileHolder.DecodeString.
 */
using System;
using System.Data;

public sealed class ContactConversationCounter : ConversationCounter<ContactConversationCounter>
{
	private const string TableNameValue = "ContactConversationCount";
	[NonSerialized]
	internal string CachedTableName;

	public override string TableName
	{
		get
		{
			return ProfileHolder.DecodeString("", 6);
		}
	}

	protected override string GetPrimaryColumnName()
	{
		return ProfileHolder.DecodeString("", 3);
	}

	/// <summary>
	/// Deletes the rows matching the profile's equality condition inside the caller's transaction,
	/// and inserts nothing.
	/// </summary>
	public static void SaveRecord(IDbTransaction transaction, IProfile profile)
	{
		AggregateCountRecord<ContactConversationCounter>.ExecuteInTransaction(transaction, ProfileHolder.DecodeString("", 1), AggregateCountRecord<ContactConversationCounter>.GetProfileKey(profile));
	}

	public ContactConversationCounter() {}
}
