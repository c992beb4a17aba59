/*
 * Criteria tested against holders, owners, contacts or other criteria; IsEmpty reports that none
 * are set.
 */
using EvidenceCenter.Base;

public interface IMatchCriteria
{
	bool Matches(IDbFileHolder holder);
	bool Matches(IContactOwner owner);
	bool Matches(IContact contact);
	bool Matches(IMatchCriteria criteria);
	bool IsEmpty { get; }
}
