/*
 * Builds keys by type and id, or many of one type, and supplies a participant provider.
 */
using System.Collections.Generic;

public interface IKeyAbstractionFactory
{
	IKeyAbstraction Create(KeyAbstractionType type, int id, int subId = -1);
	IEnumerable<IKeyAbstraction> CreateMany(KeyAbstractionType type, int limit = -1);
	IParticipantProvider GetParticipantProvider();
}
