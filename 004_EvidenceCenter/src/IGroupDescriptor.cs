/*
 * Record naming a database group and its path, plus a contract for matching paths.
 */
using EvidenceCenter.Database;

public interface IGroupDescriptor : IDbRecord
{
	DbGroup DbGroup { get; }

	string GroupName { get; }

	string GroupPath { get; }
}

public interface IPathFilter
{
	bool Matches(string path);
}
