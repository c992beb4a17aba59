using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using EvidenceCenter.Base.UI.Options.Reports;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.PersistentOptions.Export;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.ViewDataProvider.Interfaces.Export;
using Fennetor.Core.Logging;

/// <summary>
/// One report session: a source (<see cref="ExporterBase"/>) hands it the rows of its entities one
/// by one through an <see cref="ExportItemList"/>, and the session writes them into report files
/// that the <see cref="ReportExporter"/> opens. The splitter (<see cref="CreateSplitter"/>) decides
/// where a new file starts; the hooks write the file parts in this order:
/// file start (<see cref="OnStreamOpened"/>, <see cref="OnFileCreated"/>, <see cref="OnItemStarted"/>),
/// entity start (<see cref="OnExportItemsReady"/>, <see cref="OnSkipStarted"/>), subgroup start
/// (<see cref="OnBeforeWrite"/>), each row (<see cref="WriteItems"/>), entity end
/// (<see cref="ResetSkipState"/>, <see cref="OnEntityProcessed"/>) and file end
/// (<see cref="OnExportCompleted"/>, <see cref="OnGroupClosed"/>, <see cref="OnFlushRequested"/>).
/// </summary>
public abstract class ExportSessionBase : IReportPartWriter, IDisposable
{
	/// <summary>
	/// What one export item (<see cref="IExportItem"/>) produced for the current row.
	/// </summary>
	public abstract class ExportItemResult
	{
	}

	/// <summary>
	/// An entity written into the current file: its title and whether it had rows.
	/// </summary>
	private sealed class WrittenEntity
	{
		public string Title;

		public bool HasRows;
	}

	private readonly IDevicePropertiesHelper devicePropertiesHelper;

	private readonly Dictionary<string, string> anchors = new Dictionary<string, string>();

	private readonly List<WrittenEntity> writtenEntities = new List<WrittenEntity>();

	private Encoding encoding;

	private StreamWriter writer;

	private ReportPart splitter;

	private IExportItem[] exportItems;

	private IExportableEntity currentEntity;

	/// <summary>
	/// True while the section of the current entity is open in the current file.
	/// </summary>
	private bool entityOpen;

	private WrittenEntity currentWritten;

	private ExportItemList lastList;

	protected ReportExporter Context { get; private set; }

	protected ExportSessionBase(IDevicePropertiesHelper devicePropertiesHelper)
	{
		this.devicePropertiesHelper = devicePropertiesHelper;
	}

	/// <summary>
	/// The extension of the files this session writes, without the dot.
	/// </summary>
	protected abstract string GetFileTemplate();

	/// <summary>
	/// Where new report files start: by default each entity gets its own files, a page of
	/// <see cref="SplittingGroupingOptions.ItemsPerPage"/> rows each; without a page size, one file.
	/// </summary>
	protected virtual ReportPart CreateSplitter(SplittingGroupingOptions options, ExportItemList list)
	{
		if (options != null && options.ItemsPerPage > 0)
		{
			return new PagedReport(options.ItemsPerPage);
		}
		return new HeaderedSection();
	}

	protected abstract void WriteItems(ReportExporter exporter, ExportItemList list, ExportItemResult[] results);

	protected virtual string GetProgressMessage()
	{
		return Locale.PropertiesTerms.ReadingItems;
	}

	protected virtual void OnExportStarted(ReportExporter exporter)
	{
	}

	protected virtual void OnExportFinished(ReportExporter exporter)
	{
	}

	protected virtual void OnStreamOpened(ReportExporter exporter)
	{
	}

	protected virtual void OnFileCreated(ReportExporter exporter, string fileName)
	{
	}

	protected virtual void OnItemStarted(ExportItemList list)
	{
	}

	protected virtual void OnExportItemsReady(ExportItemList list, IExportItem[] items)
	{
	}

	/// <summary>
	/// An entity starts: its heading is written with the anchor that the file's contents link to.
	/// </summary>
	protected virtual void OnSkipStarted(ExportItemList list)
	{
		WriteSection(list);
	}

	/// <summary>
	/// A subgroup starts; a named subgroup gets its heading row.
	/// </summary>
	protected virtual void OnBeforeWrite(ExportItemList list)
	{
		if (list.Author != null)
		{
			OnEntityWritten(list, list.Author, list.Author);
		}
	}

	protected virtual void OnEntityWritten(ExportItemList list, string key, string title)
	{
	}

	protected virtual void OnSubgroupChanged(ExportItemList list, string key)
	{
	}

	protected virtual void OnHeaderChanged(string headerText)
	{
	}

	protected virtual void ResetSkipState()
	{
	}

	protected virtual void OnEntityProcessed(ExportItemList list)
	{
	}

	protected virtual void OnExportCompleted(ExportItemList list)
	{
	}

	protected virtual void OnGroupClosed()
	{
	}

	protected virtual void OnFlushRequested()
	{
	}

	/// <summary>
	/// Slot 0 holds the embedded objects of a row, slot 1 its file copy; an option that is off
	/// leaves its slot null.
	/// </summary>
	protected virtual List<IExportItem> CreateExportItems(FilesExportOptions filesOptions)
	{
		return new List<IExportItem>(2)
		{
			(filesOptions != null && filesOptions.CopyEmbeddedFiles) ? new EmbeddedObjectsItem() : null,
			(filesOptions != null && filesOptions.CopyOriginalFiles) ? new FileCopyItem(filesOptions.ThumbnailSize > 0) : null
		};
	}

	/// <summary>
	/// The licence line of a report header; the triage reports carry none.
	/// </summary>
	protected virtual string BuildTitle()
	{
		return string.Empty;
	}

	/// <summary>
	/// Whether the report carries a licence line (see <see cref="BuildTitle"/>).
	/// </summary>
	protected bool IsLimitedLicense
	{
		get { return !string.IsNullOrEmpty(BuildTitle()); }
	}

	/// <summary>
	/// The document information of a report, grouped under their headings: who generated it and
	/// the case session's time zone. Lines without a value are left out.
	/// </summary>
	protected static IEnumerable<IGrouping<string, LabeledValue>> EnumerateGroups(ExportOptions options, IHistoryRecord caseInfo)
	{
		List<LabeledValue> lines = new List<LabeledValue>
		{
			new LabeledValue(EvidenceCenter.Ui.WPF.Localization.Locale.AdvancedOptionsForm.ReportGeneratedByText, options?.FinishOptions?.ReportGeneratedBy),
			new LabeledValue(Locale.PropertiesTerms.TimeZone, caseInfo?.TimeZone()?.DisplayName)
		};
		return lines.Where(line => !string.IsNullOrEmpty(line.Value)).GroupBy(line => Locale.PropertiesTerms.ReportInformation);
	}

	/// <summary>
	/// Runs the whole export of <paramref name="source"/> into the files of
	/// <paramref name="exporter"/>.
	/// </summary>
	public void Export(ExporterBase source, ReportExporter exporter)
	{
		Context = exporter;
		// The callers fill only the sections they set; the rest get their defaults here.
		exporter.Options.EnsureOptionsCreated();
		((IBasicLogger)exporter.Logger)?.LogMessage(GetProgressMessage());
		OnExportStarted(exporter);
		exportItems = CreateExportItems(exporter.Options.FilesOptions).ToArray();
		try
		{
			source.ExportEntities(exporter, WriteRow, null, null);
			CloseFile();
		}
		finally
		{
			OnExportFinished(exporter);
		}
	}

	/// <summary>
	/// Takes one row of the source; returns false to stop the source once the export is cancelled.
	/// </summary>
	private bool WriteRow(ExportItemList list)
	{
		ICancellableTask task = Context.ItemSet;
		if (task != null && task.Token.IsCancellationRequested)
		{
			return false;
		}
		lastList = list;
		if (splitter == null)
		{
			splitter = CreateSplitter(Context.Options.SplittingGrouping, list);
		}
		bool entityChanged = !ReferenceEquals(list.Entity, currentEntity);
		if (entityChanged)
		{
			EndEntity(list);
			currentEntity = list.Entity;
			OnExportItemsReady(list, exportItems);
		}
		if (splitter.Advance(list))
		{
			CloseFile();
			splitter.Write(list, this);
		}
		if (!entityOpen)
		{
			currentWritten = new WrittenEntity { Title = list.Entity?.HeaderText ?? list.Description };
			writtenEntities.Add(currentWritten);
			OnSkipStarted(list);
			entityOpen = true;
		}
		if (list.IsSelected)
		{
			OnBeforeWrite(list);
		}
		if (!list.IsReadOnly)
		{
			ExportItemResult[] results = exportItems.Select(item => item?.Export(Context, list)).ToArray();
			WriteItems(Context, list, results);
			currentWritten.HasRows = true;
		}
		return true;
	}

	/// <summary>
	/// Opens the next report file; called by the splitter.
	/// </summary>
	void IReportPartWriter.WriteExport(IReadOnlyCollection<string> columns, string folder, string name, string title, ITable table, string description)
	{
		// The part's title names the file, its page range is the file's original path in the
		// index, and its subtitle the index group the file is listed under.
		writer = Context.OpenReportWriter(columns, folder, name, GetFileTemplate(), table, title, encoding);
		ResetState();
		OnStreamOpened(Context);
		OnFileCreated(Context, Context.PathSegments.Last());
		OnItemStarted(lastList);
	}

	private void EndEntity(ExportItemList list)
	{
		if (!entityOpen)
		{
			return;
		}
		ResetSkipState();
		OnEntityProcessed(list);
		entityOpen = false;
	}

	private void CloseFile()
	{
		if (writer == null)
		{
			return;
		}
		EndEntity(lastList);
		OnExportCompleted(lastList);
		OnGroupClosed();
		OnFlushRequested();
		writer.Flush();
		writer = null;
	}

	protected internal StreamWriter GetWriter()
	{
		return writer;
	}

	protected void SetEncoding(Encoding value)
	{
		encoding = value;
	}

	/// <summary>
	/// Forgets the anchors and entities of the previous file.
	/// </summary>
	protected internal void ResetState()
	{
		anchors.Clear();
		writtenEntities.Clear();
		currentWritten = null;
	}

	/// <summary>
	/// Pushes what is written so far to the report file.
	/// </summary>
	protected internal void DeferWrite()
	{
		writer?.Flush();
	}

	/// <summary>
	/// The anchor name of <paramref name="key"/> in the current file: the same key always gives
	/// the same anchor, so links and the sections they point at match.
	/// </summary>
	protected internal string MakeUniqueKey(string key)
	{
		key = key ?? string.Empty;
		if (!anchors.TryGetValue(key, out string anchor))
		{
			anchor = "a" + anchors.Count.ToString(System.Globalization.CultureInfo.InvariantCulture);
			anchors.Add(key, anchor);
		}
		return anchor;
	}

	/// <summary>
	/// Writes the heading of the current entity, anchored under its title.
	/// </summary>
	protected void WriteSection(ExportItemList list)
	{
		OnSubgroupChanged(list, currentWritten?.Title);
	}

	/// <summary>
	/// Writes the contents of the current file: a heading, then one row per entity written into
	/// it, a link to its section when it had rows.
	/// </summary>
	protected void ExportGrouped(ExportItemList list, Action<StringBuilder, string> writeHeading, Action<StringBuilder, string, string, bool> writeRow)
	{
		StringBuilder document = new StringBuilder();
		writeHeading(document, Locale.PropertiesTerms.TableOfContents);
		foreach (WrittenEntity entity in writtenEntities)
		{
			writeRow(document, entity.Title, entity.Title, entity.HasRows);
		}
		GetWriter().Write(document);
	}

	/// <summary>
	/// The contents of the current file as plain lines: the heading, one row per entity written
	/// into it, then <paramref name="finish"/>.
	/// </summary>
	protected void ExportSection(ExportItemList list, Action<string> writeHeading, Action<string> writeRow, Action finish)
	{
		writeHeading(Locale.PropertiesTerms.TableOfContents);
		foreach (WrittenEntity entity in writtenEntities)
		{
			writeRow(entity.Title);
		}
		finish();
	}

	protected string GetColumnTitle(ItemListColumnInfoBase column)
	{
		if (devicePropertiesHelper == null)
		{
			return column.HeaderText;
		}
		return devicePropertiesHelper.ReplaceResourceKey(column.HeaderText);
	}

	/// <summary>
	/// A file name for the picture bytes of a column: its title with the extension of the bytes'
	/// format (PNG, GIF or BMP by their signature, otherwise JPEG).
	/// </summary>
	protected string GetColumnFileName(ItemListColumnInfoBase column, byte[] data)
	{
		string extension = ".jpg";
		if (data != null && data.Length >= 4)
		{
			if (data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
			{
				extension = ".png";
			}
			else if (data[0] == (byte)'G' && data[1] == (byte)'I' && data[2] == (byte)'F')
			{
				extension = ".gif";
			}
			else if (data[0] == (byte)'B' && data[1] == (byte)'M')
			{
				extension = ".bmp";
			}
		}
		return ExportUtilities.SanitizeFileName(GetColumnTitle(column)) + extension;
	}

	/// <summary>
	/// Runs <paramref name="action"/>, then <paramref name="cleanup"/> even when it fails; a null
	/// one is skipped.
	/// </summary>
	protected static void RunWithCleanup(Action action, Action cleanup)
	{
		try
		{
			action?.Invoke();
		}
		finally
		{
			cleanup?.Invoke();
		}
	}

	/// <summary>
	/// Frees the memory that the rows written so far left behind (pictures, layout), so a long
	/// report does not keep growing.
	/// </summary>
	protected static void Cleanup()
	{
		GC.Collect();
		GC.WaitForPendingFinalizers();
	}

	public void Dispose()
	{
		CloseFile();
	}
}
