/*
 * Base for exporters: subclasses implement ExportEntities, and GetDataProvider returns null unless
 * overridden.
 */
using EvidenceCenter.Base.UI;
using EvidenceCenter.Tasks.Export.DataProvider;
using System;

public abstract partial class ExporterBase
{
	internal virtual IExportDataProvider GetDataProvider()
	{
		return null;
	}

	public abstract void ExportEntities(ReportExporter exporter, Func<ExportItemList, bool> filter, Func<IExportableEntity, bool> entityFilter, Func<int, bool> indexFilter);
}
