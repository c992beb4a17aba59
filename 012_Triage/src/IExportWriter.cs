/*
 * Writes one table with chosen columns, title and optional description under a folder and name.
 */
using System.Collections.Generic;

public interface IReportPartWriter
{
	void WriteExport(IReadOnlyCollection<string> columns, string folder, string name, string title, ITable table, string description = null);
}
