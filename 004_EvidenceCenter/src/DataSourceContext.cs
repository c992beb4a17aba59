/*
 * Contracts for a named data source that exposes a logger and its database sessions, with
 * read-only and extraction-options variants; WithRecursion returns an IExtractionOptions, so
 * callers must use the value it returns.
 */
using System.Collections.Generic;
using Fennetor.Core.Logging;

public interface IDataSourceContext
{
	string Name { get; }

	string Description { get; }

	IBasicLogger Logger { get; }

	IEnumerable<IDatabaseSession> Sessions();
}

public interface IReadOnlySource : IDataSourceContext
{
	bool IsReadOnly { get; }
}

public interface IExtractionOptions : IDataSourceContext
{
	string OutputFolder { get; }

	string TempFolder { get; }

	string FileNamePattern { get; }

	string Password { get; }

	string Culture { get; }

	bool IsRecursive { get; }

	IEnumerable<string> ExcludedPaths { get; }

	IExtractionOptions WithRecursion(bool recursive);
}
