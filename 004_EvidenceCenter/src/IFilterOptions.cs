/*
 * Filter settings: enabled flag, extensions, hidden and deleted inclusion, id list, recursion and
 * read-only.
 */
using System.Collections.Generic;

public interface IFilterOptions
{
	bool IsEnabled { get; }
	IEnumerable<string> Extensions { get; }
	bool IncludeHidden { get; }
	bool IncludeDeleted { get; }
	List<long> Ids { get; }
	bool IsRecursive { get; }
	bool IsReadOnly { get; }
}
