/*
 * Anything that can hand out its database file on request.
 */
using EvidenceCenter.Base;

public interface IDbFileHolder
{
	IDbFile GetDbFile();
}
