/*
 * Read-only list of case items plus a text summary.
 */
using System.Collections.Generic;

public interface ISourceCatalog
{
	IReadOnlyCollection<ICaseItemInfo> Items { get; }
	string Summary();
}
