/*
 * Holder of a database file with an editable nickname and notes, plus a contact list.
 */
using System.Collections.Generic;
using EvidenceCenter.Base;

public interface IContactOwner : IDbFileHolder
{
	string Nickname { get; set; }
	string Notes { get; set; }
	IList<IContact> Contacts { get; }
}
