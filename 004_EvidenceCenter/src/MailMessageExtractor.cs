using System;
using System.Collections.Generic;
using EvidenceCenter.Base;

/// <summary>
/// Yields the searchable fields of an e-mail message: its header fields, folder, importance and body encoding. Keys of any other kind yield nothing.
/// </summary>
internal sealed class MailMessageExtractor : IProfileItemProvider
{
	public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
	{
		IMail mail = key as IMail;
		if (mail == null)
		{
			yield break;
		}
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.UtcTime, typeof(DateTime?), mail.UtcDateTime);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Subject, typeof(string), mail.Subject);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Sender, typeof(string), mail.Sender);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Topic, typeof(string), mail.Topic);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.Receiver, typeof(string), mail.Receiver);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.BccAddress, typeof(string), mail.BccAddress);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.CcAddress, typeof(string), mail.CcAddress);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.SentToAddress, typeof(string), mail.SendToAddress);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.MailReturnPath, typeof(string), mail.ReturnPath);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.MailFolder, typeof(string), mail.MailFolder?.Address());
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.MailImportanceLevel, typeof(ImportanceLevel), mail.ImportanceLevel);
		yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.MailEncoding, typeof(string), mail.MainBodyEncoding?.WebName);
	}
}
