/*
 * Builds a PDF report from an export session by laying out a report-information section, then one
 * page sequence per exported list with a header table, a bookmark and a grid of item rows. The
 * base class drives it through overrides. OnExportStarted fixes fonts, page size and logo, and
 * OnFileCreated starts a new document. OnItemStarted, OnSkipStarted and OnExportItemsReady prepare
 * each list's page and column widths, WriteItems adds rows, and OnFlushRequested writes the PDF.
 * Shared fields such as availableHeight, currentTable and the navigation entries carry layout
 * state from one call to the next, so these overrides rely on being invoked in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using EvidenceCenter.Base.UI.Options.Reports;
using EvidenceCenter.DataModel.Images.View;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.Ui.View.Grid;
using EvidenceCenter.Ui.WPF.Localization;
using QuestPDF.Infrastructure;
using Size = System.Drawing.Size;
using Document = Fennetor.Triage.Reports.Pdf.Document;
using Record = Fennetor.Triage.Reports.Pdf.Record;

public sealed class PdfReportBuilder : ExportSessionBase
{
	/// <summary>
	/// Logo box used for scaling and as the fallback size when the logo file cannot be read.
	/// </summary>
	private const int DefaultLogoWidth = 160;
	private const int DefaultLogoHeight = 44;
	private const int PageNumberColumnWidth = 80;
	private const int HeaderLineHeight = 20;
	private const int DefaultFontSize = 13;
	private const int LargeFontSizeDelta = 10;
	/// <summary>
	/// Left and right margin in points; contentWidth subtracts twice this value (72) from the page
	/// width.
	/// </summary>
	private const int PageMargin = 36;
	private const int ImageBottomOffset = 10;
	private const float GridBorderWeight = 0.2f;
	private const float LabelColumnShare = 0.25f;
	private const int LargeValueLength = 400;
	private const string Ellipsis = "...";
	/// <summary>
	/// Threshold for the running page-share total in WriteItems; when reached, the total resets and
	/// Cleanup is called.
	/// </summary>
	private const int MaxAccumulatedHeight = 2000;
	/// <summary>
	/// A cell whose estimated width in lines (text length times font size over column width)
	/// exceeds this ratio is moved to the nested overflow row.
	/// </summary>
	private const int MaxCellTextRatio = 15;
	private const float NestedLabelWidth = 60f;
	/// <summary>
	/// Height added to an image's fitted height when estimating how much of a page an image row
	/// uses.
	/// </summary>
	private const float ImageRowReserve = 120f;

	public const string PageNumberPlaceholder = "$p";

	private static readonly Color TextColor = Color.FromArgb(12, 37, 54);
	private static readonly Color HeaderBorderColor = Color.FromArgb(194, 220, 224);
	private static readonly Color HighlightColor = Color.FromArgb(241, 90, 41);
	private static readonly Color GridBorderColor = Color.FromArgb(205, 218, 223);
	private static readonly Color LabelColor = Color.FromArgb(0, 152, 204);
	private static readonly Color ColumnHeaderBackground = Color.FromArgb(239, 245, 245);
	private static readonly Color AlternateRowBackground = ColumnHeaderBackground;
	private static readonly Color GroupRowBackground = Color.Beige;

	private LineStyle bodyFont;
	private LineStyle boldFont;
	private LineStyle highlightFont;
	private LineStyle textFont;
	private LineStyle titleFont;
	private LineStyle sectionFont;
	private LineStyle labelFont;
	private LineStyle columnHeaderFont;
	private LineStyle linkFont;
	private string logoPath;
	private int logoWidth;
	private int logoHeight;
	private ReportDocument document;
	private PageSetup pageSetup;
	private string headerMessage;
	private string footerMessage;
	private bool isLandscape;
	private int headerHeight;
	private double contentWidth;
	/// <summary>
	/// Vertical space left on the current page; reset by PreparePage and reduced by each block
	/// placed on it, so WriteItems can tell when a row overflows.
	/// </summary>
	private double availableHeight;
	private int thumbnailSize;
	private DocumentPage page;
	private string sectionTitle;
	private string sectionSubtitle;
	private SampleRecord currentTable;
	private string columnWidthsText;
	/// <summary>
	/// Per-column widths for the grid, parallel to the exportable columns; columnWidthsText holds
	/// the same values as the space-separated layout string.
	/// </summary>
	private int[] columnWidths;
	private ExportItemList currentList;
	/// <summary>
	/// Column key to title for every column of the current list, including excluded ones, so nested
	/// overflow rows can label their values.
	/// </summary>
	private Dictionary<Guid, string> columnTitles;
	private double headerRowHeight;
	private string currentGroupName;
	/// <summary>
	/// Navigation parent for Heading bookmarks; sectionEntry is the parent for Subheading bookmarks
	/// when set.
	/// </summary>
	private NavigationEntry topEntry;
	private NavigationEntry sectionEntry;
	/// <summary>
	/// Set when a row could not be moved to a fresh page; the next WriteItems call starts the new
	/// page first.
	/// </summary>
	private bool pendingNewPage;
	private Guid embeddedTypeId;
	private Guid fileCopyTypeId;
	private double accumulatedHeight;
	/// <summary>
	/// Starts true so the first WriteItems toggle makes the first row use the plain background.
	/// </summary>
	private bool alternateRow = true;

	/// <summary>
	/// Columns with these keys are left out of the grid and header row and are always written into
	/// the nested overflow row instead.
	/// </summary>
	private Guid[] excludedColumnKeys = new Guid[]
	{
		new Guid("{05B53991-D7FF-4D0F-A6E0-3496BE770D7E}"),
		new Guid("{38D116C7-CCB9-49F8-AB79-09F7846C076E}")
	};

	public PdfReportBuilder(EvidenceCenter.ViewDataProvider.Interfaces.Export.IDevicePropertiesHelper devicePropertiesHelper) : base(devicePropertiesHelper)
	{
	}

	protected override string GetFileTemplate()
	{
		return "pdf";
	}

	/// <summary>
	/// Runs once per export before any file: fonts, header and footer text and page orientation
	/// must be known before SetupPage, because the header height and contentWidth depend on them.
	/// </summary>
	protected override void OnExportStarted(ReportExporter context)
	{
		SetEncoding(new UTF8Encoding());

		CreateFonts();
		var formatOptions = Context.Options.TargetFormat;
		headerMessage = formatOptions.HeaderMessage;
		footerMessage = formatOptions.FooterMessage;
		isLandscape = formatOptions.PageOrientation == Orientation.Landscape;
		SetupPage(isLandscape);
		contentWidth = pageSetup.Width - 72d;
		LoadLogo();
	}

	/// <summary>
	/// Every style derives from the base font built from the export style options, so a change
	/// there carries into all styles; colours and sizes are then overridden per role.
	/// </summary>
	private void CreateFonts()
	{
		bodyFont = CreateBaseFont();

		textFont = CopyFont(bodyFont);
		textFont.Tint = TextColor;

		labelFont = CopyFont(bodyFont);
		labelFont.Tint = LabelColor;

		columnHeaderFont = CopyFont(bodyFont);
		columnHeaderFont.Thickness = columnHeaderFont.Thickness * 0.8f;
		columnHeaderFont.Tint = TextColor;

		linkFont = CopyFont(bodyFont);
		linkFont.Tint = Color.Blue;
		linkFont.Visible = true;

		boldFont = CopyFont(bodyFont);
		boldFont.Pattern = boldFont.Pattern | ExportFlags.Images;

		highlightFont = CopyFont(boldFont);
		highlightFont.Tint = HighlightColor;

		titleFont = CopyFont(boldFont);
		titleFont.Thickness = titleFont.Thickness * 1.5f;
		titleFont.Tint = TextColor;

		sectionFont = CopyFont(boldFont);
		sectionFont.Thickness = sectionFont.Thickness * 1.3f;
		sectionFont.Tint = TextColor;
	}

	private LineStyle CreateBaseFont()
	{
		var style = Context.Options.Style;
		var label = LabelCache.GetLabel(style.FontName);

		var font = new LineStyle();
		font.Cap = label;
		font.Thickness = style.FontSize;
		font.Tint = ExportUtilities.ResolveKnownColor(style.Color);
		font.Visible = style.Underline;
		font.Enabled = style.Strikeout;

		if (style.Bold)
		{
			font.Pattern = font.Pattern | ExportFlags.Images;
		}

		if (style.Italic)
		{
			font.Pattern = font.Pattern | ExportFlags.Pages;
		}

		return font;
	}

	private static LineStyle CopyFont(LineStyle baseFont)
	{
		var result = new LineStyle();
		result.CopyFrom(baseFont);
		return result;
	}

	/// <summary>
	/// Landscape swaps the default page width and height. The top margin is set to the header
	/// height plus one header line, so body content starts below the header table.
	/// </summary>
	private void SetupPage(bool landscape)
	{
		pageSetup = new PageSetup();
		if (landscape)
		{
			var width = pageSetup.Width;
			var height = pageSetup.Height;
			pageSetup.Width = height;
			pageSetup.Height = width;
		}

		headerHeight = GetHeaderHeight();
		var margins = pageSetup.Margins;
		margins.Y = headerHeight + HeaderLineHeight;
		margins.X = PageMargin;
		margins.Width = PageMargin;
	}

	/// <summary>
	/// The header is never shorter than the default logo height. Each message line adds
	/// HeaderLineHeight, and fonts larger than the default add more per row. Example: font size 20
	/// with a header message gives delta 7, 2 spacing rows and padding 2. That is 20 plus
	/// MathHelper.RoundToInt(7*2*3 = 42), so 44 + 62 = 106.
	/// </summary>
	private int GetHeaderHeight()
	{
		int minHeaderHeight = DefaultLogoHeight;

		int lineCount = 0;
		int spacingCount = 1;
		var options = Context.Options;
		if (!string.IsNullOrWhiteSpace(options.TargetFormat.HeaderMessage))
		{
			lineCount++;
		}

		if (IsLimitedLicense)
		{
			lineCount += 2;
		}

		float fontSizeDelta = options.Style.FontSize - DefaultFontSize;
		if (fontSizeDelta > 0f)
		{
			spacingCount++;
		}

		int padding = fontSizeDelta > LargeFontSizeDelta ? 4 : 2;

		int extraHeight = lineCount * HeaderLineHeight;
		int rowCount = spacingCount + lineCount;
		extraHeight += MathHelper.RoundToInt((double)(fontSizeDelta * padding * rowCount));
		return Math.Max(minHeaderHeight, minHeaderHeight + extraHeight);
	}

	/// <summary>
	/// Returns null when no footer message is set, leaving that page slot empty.
	/// </summary>
	private SessionState BuildFooter()
	{
		if (string.IsNullOrWhiteSpace(footerMessage)) return null;

		var footerText = CreateParagraph(footerMessage, boldFont);
		footerText.Annotations.SetHorizontalAlignment(HorizontalAlignment.Center);

		var result = new SessionState();
		result.Content.Add(footerText);
		result.Margins.Y = 10;

		return result;
	}

	private static Document CreateParagraph(string text, LineStyle paragraphFont)
	{
		var result = new Document(text ?? string.Empty);
		result.Info.CopyFrom(paragraphFont);

		return result;
	}

	/// <summary>
	/// Starts from the default logo size so a failing or empty read still leaves usable dimensions.
	/// </summary>
	private void LoadLogo()
	{
		logoWidth = DefaultLogoWidth;
		logoHeight = DefaultLogoHeight;
		logoPath = LogoExporter.ResolveLogoPath(Context.Options.Style);
		if (string.IsNullOrWhiteSpace(logoPath))
		{
			return;
		}

		SafeInvoker.RunFiltered(ReadLogoSize, (Func<Exception, bool>)null, (Func<Exception, string>)null);
	}

	protected override void OnFlushRequested()
	{
		SaveDocumentLogged();
	}

	/// <summary>
	/// Each created file gets a fresh document, so the running page-share total is reset with it.
	/// </summary>
	protected override void OnFileCreated(ReportExporter context, string fileName)
	{
		accumulatedHeight = 0d;
		CreateDocument();
		WriteReportInformation();
	}

	/// <summary>
	/// Exceptions from the wrapped action are passed to OnException, which marks the task as failed
	/// and returns false.
	/// </summary>
	private void RunLogged(Action action)
	{
		SafeInvoker.RunFilteredWithLogger(Context.Logger, action, new Func<Exception, bool>(OnException), (Func<Exception, string>)null, false);
	}

	/// <summary>
	/// The contents record uses a header titled with the table-of-contents label; the first page
	/// section shares the document's layout.
	/// </summary>
	private void CreateDocument()
	{
		var result = new ReportDocument();
		result.Layout = pageSetup;
		result.Invoker = new Action<Action>(RunLogged);

		var record = new Record();
		record.Created = titleFont;
		record.Modified = bodyFont;
		record.Session = CreateHeader(Locale.PropertiesTerms.TableOfContents);
		result.Contents = record;

		document = result;
		page = document.Sections.Add();
		page.PageSetup = document.Layout;
	}

	/// <summary>
	/// Adds a Body-level bookmark, then one two-column table holding a section row per group key
	/// followed by a label/value row for each pair.
	/// </summary>
	private void WriteReportInformation()
	{
		sectionTitle = Locale.PropertiesTerms.ReportInformation;
		sectionSubtitle = string.Empty;
		AddBookmark(sectionTitle, TextLevel.Body);

		var table = CreateTwoColumnTable();
		SequenceHelper.ForEach(EnumerateGroups(Context.Options, AppServices.CurrentSession), group =>
		{
			AddSectionRow(table, group.Key);
			SequenceHelper.ForEach(group, pair => AddValueRow(table, pair));
		});
	}

	/// <summary>
	/// Called before content goes on a new page. It rebuilds fonts, assigns the header and footer
	/// slots, and resets availableHeight to the full content height before anything is placed.
	/// </summary>
	private void PreparePage()
	{
		ResetPageHeader();
		ApplyPageFooter();
		page.Items.AddPlaceholder();
	}

	private void ResetPageHeader()
	{
		CreateFonts();
		page.Header = BuildFooter();
	}

	/// <summary>
	/// Takes the title from GetCurrentTitle, so sectionTitle and sectionSubtitle must be set before
	/// this runs.
	/// </summary>
	private void ApplyPageFooter()
	{
		var header = CreateHeader(GetCurrentTitle());
		page.Footer = header;
		availableHeight = page.PageSetup.ContentHeight;
	}

	/// <summary>
	/// Builds a one-row, three-column table: logo, title block, page-number placeholder. The title
	/// column takes the rest of the width; for example, contentWidth 523 with a 160-wide logo
	/// leaves 523 - 160 - 80 = 283. Without a logo the logo column is 0 wide and the title gets
	/// 443.
	/// </summary>
	private SessionState CreateHeader(string title)
	{
		var result = new SessionState();
		result.Margins = new Bounds(0, 10, 0, 10);

		var logoSize = Size.Empty;
		if (!string.IsNullOrWhiteSpace(logoPath))
		{
			logoSize = ExportUtilities.CalculateScaledSize((double)logoWidth, (double)logoHeight, DefaultLogoWidth, DefaultLogoHeight);
		}

		int scaledLogoWidth = logoSize.Width;
		int scaledLogoHeight = logoSize.Height;
		string logoColumn = FileNameSanitizer.ToInvString(scaledLogoWidth);
		string titleColumn = FileNameSanitizer.ToInvString(MathHelper.RoundToInt(contentWidth - scaledLogoWidth - PageNumberColumnWidth));
		string pageNumberColumn = FileNameSanitizer.ToInvString(PageNumberColumnWidth);
		string columns = logoColumn + " " + titleColumn + " " + pageNumberColumn;
		var border = new BorderSpec(ExportKind.Tags, 1f, HeaderBorderColor);
		var padding = new Bounds(2, 0, 2, 0);

		var table = new SampleRecord();
		table.Anchor = border;
		table.RawValues = columns;
		table.Start = padding;

		var row = table.Entries.Add();
		// Row height equals the header height computed by GetHeaderHeight, which already covers
		// the extra message and license lines.
		row.Index = headerHeight;

		var logoCell = row.Tag.Add();
		if (logoSize != Size.Empty)
		{
			var logo = new SheetCell();
			logo.SetLabel(logoPath);
			logo.SetHeight(scaledLogoHeight);
			logo.SetWidth(scaledLogoWidth);
			logoCell.Paragraphs.Add(logo);
			logoCell.Alignment.SetVerticalAlignment(VerticalAlignment.Middle);
		}

		var titleCell = row.Tag.Add();
		titleCell.Alignment.SetHorizontalAlignment(HorizontalAlignment.Center);
		titleCell.Alignment.SetVerticalAlignment(VerticalAlignment.Middle);
		titleCell.Paragraphs.Add(CreateParagraph(title, titleFont));

		if (!string.IsNullOrWhiteSpace(headerMessage))
		{
			titleCell.Paragraphs.Add(CreateParagraph(headerMessage, boldFont));
		}

		var licenseText = BuildTitle();
		if (!string.IsNullOrEmpty(licenseText))
		{
			titleCell.Paragraphs.Add(CreateParagraph(licenseText, highlightFont));
		}

		var pageNumberCell = row.Tag.Add();
		pageNumberCell.Alignment.SetHorizontalAlignment(HorizontalAlignment.Right);
		pageNumberCell.Alignment.SetVerticalAlignment(VerticalAlignment.Middle);
		pageNumberCell.Paragraphs.Add(CreateParagraph(PageNumberPlaceholder, bodyFont));

		result.Content.Add(table);
		return result;
	}

	private string GetCurrentTitle()
	{
		if (!string.IsNullOrEmpty(sectionSubtitle))
		{
			return sectionSubtitle;
		}

		return sectionTitle;
	}

	/// <summary>
	/// Splits the content width 25/75; with contentWidth 523, the label column is
	/// RoundToInt(130.75) = 131 and the value column 392.
	/// </summary>
	private SampleRecord CreateTwoColumnTable()
	{
		int labelWidth = MathHelper.RoundToInt(contentWidth * LabelColumnShare);
		int valueWidth = MathHelper.RoundToInt(contentWidth - labelWidth);
		string columns = FileNameSanitizer.ToInvString(labelWidth) + " " + FileNameSanitizer.ToInvString(valueWidth);
		var cellPadding = new Bounds(0, 2, 0, 2);
		var tableMargin = new Bounds(0, 10, 0, 10);

		var result = new SampleRecord();
		result.RawValues = columns;
		result.Start = cellPadding;
		result.End = tableMargin;

		page.Items.Add(result);
		return result;
	}

	/// <summary>
	/// A null text adds no row; any other text spans both columns.
	/// </summary>
	private void AddSectionRow(SampleRecord table, string text)
	{
		if (text == null)
		{
			return;
		}

		var cell = AddTextCell(table.Entries.Add(), text, sectionFont);
		cell.ColSpan = 2;
		cell.Margin = new Bounds(0, 8, 0, 8);
	}

	private static TableCell AddTextCell(Entry row, string text, LineStyle font)
	{
		var cell = row.Tag.Add();
		cell.Paragraphs.Add(CreateParagraph(text, font));

		return cell;
	}

	private void AddValueRow(SampleRecord table, LabeledValue pair)
	{
		var row = table.Entries.Add();
		AddTextCell(row, pair.Label, labelFont);
		AddTextCell(row, pair.Value, bodyFont);
	}

	/// <summary>
	/// Sets the section and subtitle before PreparePage, so the new page's header shows the
	/// subtitle when one exists.
	/// </summary>
	protected override void OnItemStarted(ExportItemList list)
	{
		sectionTitle = ((ITable)list.Entity).HeaderText;
		sectionSubtitle = list.Description;
		PreparePage();
		AddBookmark(GetCurrentTitle(), TextLevel.Body);

		var summary = list.Summary;
		if (!string.IsNullOrWhiteSpace(summary))
		{
			AddSummaryImage(summary);
		}

		ITable table = list.Table;
		if (table != null)
		{
			WriteTableInfo(table.HeaderText, ColumnExportHelpers.GetColumns(table));
		}

		DeferWrite();
	}

	/// <summary>
	/// If the bitmap cannot be read, the image is sized as if it filled the content area. It is
	/// scaled to fit and anchored to the bottom of the page, 10 points above the lower margin, and
	/// a new page is then prepared for the following content.
	/// </summary>
	private void AddSummaryImage(string imagePath)
	{
		double imageWidth = contentWidth;
		double imageHeight = availableHeight;
		SafeInvoker.RunFiltered(() =>
		{
			using (var image = new Bitmap(imagePath))
			{
				imageWidth = image.Width;
				imageHeight = image.Height;
			}
		}, (Func<Exception, bool>)null, (Func<Exception, string>)null);

		var size = ExportUtilities.CalculateScaledSize(imageWidth, imageHeight, contentWidth, availableHeight - ImageBottomOffset);
		double bottom = page.PageSetup.Height - page.PageSetup.Margins.Y - ImageBottomOffset;
		double top = bottom - size.Height;
		page.AddItem(imagePath, new GridRegion(PageMargin, top, PageMargin + size.Width, bottom));
		PreparePage();
	}

	/// <summary>
	/// The table's measured height plus its vertical margins is taken off availableHeight, so later
	/// rows know how much of the page is left.
	/// </summary>
	private void WriteTableInfo(string title, IEnumerable<ItemListColumnInfoBase> columns)
	{
		var table = CreateTwoColumnTable();
		AddSectionRow(table, title);
		SequenceHelper.ForEach(columns, column =>
		{
			var row = table.Entries.Add();
			AddTextCell(row, GetColumnTitle(column), labelFont);
			AddTextCell(row, column.GetStringValueByKeyAbstraction((object)null), bodyFont);
		});

		var margin = table.End;
		double height = table.Score() + margin.Y + margin.Height;
		availableHeight -= height;
	}

	protected override void OnExportCompleted(ExportItemList list)
	{
		WriteEntitySection(list);
	}

	/// <summary>
	/// Passes three callbacks to ExportSection: section-styled text rows, body text rows, and a
	/// final action that places the table and charges its height to the page.
	/// </summary>
	private void WriteEntitySection(ExportItemList list)
	{
		var table = new SampleRecord();
		table.RawValues = GetFullWidthColumn();
		table.Start = new Bounds(0, 2, 0, 2);

		AddSpacerRow(table);
		ExportSection(list,
			text => table.Entries.Add().Tag.Add(text, sectionFont),
			text => table.Entries.Add().Tag.Add(text, bodyFont),
			() =>
			{
				page.Items.Add(table);
				availableHeight = availableHeight - table.Score();
			});
	}

	private string GetFullWidthColumn()
	{
		return FileNameSanitizer.ToInvString(MathHelper.RoundToInt(contentWidth)) ?? "";
	}

	protected override List<IExportItem> CreateExportItems(FilesExportOptions options)
	{
		var result = new List<IExportItem>(3) { new TextFormatItem() };
		result.AddRange(base.CreateExportItems(options));
		return result;
	}

	protected override void OnEntityProcessed(ExportItemList list)
	{
		sectionTitle = ((ITable)list.Entity).HeaderText;
		RunPendingActions();
	}

	/// <summary>
	/// Picture columns get a fixed width of thumbnail size plus 4. The remaining width is shared
	/// among the other columns by weight: with contentWidth 523, thumbnail 60 and weights 1 and 2,
	/// the picture column is 64 and the others are RoundToInt(459/3) = 153 and 306.
	/// </summary>
	protected override void OnExportItemsReady(ExportItemList list, IExportItem[] items)
	{
		var columns = GetExportableColumns(list.Columns).ToList();
		int columnCount = columns.Count;

		// Result slots are read by position; slot 0 is the TextFormatItem added first in
		// CreateExportItems. The `as` casts leave the ids empty when a slot holds another type.
		var embeddedItem = items[1] as EmbeddedObjectsItem;
		embeddedTypeId = embeddedItem != null ? embeddedItem.GetTypeId() : Guid.Empty;

		var fileCopyItem = items[2] as FileCopyItem;
		bool hasFilePictures = fileCopyItem != null ? (bool)fileCopyItem.GetExtraData() : false;
		fileCopyTypeId = fileCopyItem != null ? fileCopyItem.GetTypeId() : Guid.Empty;

		thumbnailSize = Context.Options.FilesOptions.ThumbnailSize;
		int pictureColumnWidth = thumbnailSize + 4;
		int totalWeight = 0;
		double remainingWidth = contentWidth;
		var widths = new int[columnCount];

		for (int index = 0; index < columnCount; index++)
		{
			var column = columns[index];
			if (IsPictureColumn(column, hasFilePictures, fileCopyTypeId))
			{
				widths[index] = pictureColumnWidth;
				remainingWidth -= pictureColumnWidth;
				continue;
			}

			AssignColumnWeight(column);
			totalWeight += column.ReportColumnWeight;
		}

		for (int index = 0; index < columnCount; index++)
		{
			if (widths[index] > 0)
			{
				continue;
			}

			var column = columns[index];
			widths[index] = MathHelper.RoundToInt(column.ReportColumnWeight * remainingWidth / totalWeight);
		}

		columnWidthsText = string.Join(" ", widths.Select(width => FileNameSanitizer.ToInvString(width)));
		columnWidths = widths;
	}

	private static bool IsPictureColumn(ItemListColumnInfoBase column, bool hasFilePictures, Guid fileCopyKey)
	{
		if (column.IsPictureColumn)
		{
			return true;
		}

		if (!hasFilePictures)
		{
			return false;
		}

		return column.Key.Equals(fileCopyKey);
	}

	/// <summary>
	/// Keeps any weight already set. The origin-path column gets 3, fill-size columns 2 and all
	/// others 1.
	/// </summary>
	private void AssignColumnWeight(ItemListColumnInfoBase column)
	{
		if (column.ReportColumnWeight != 0)
		{
			return;
		}

		if (GetColumnTitle(column).Equals(Locale.PropertiesTerms.OriginPath))
		{
			column.ReportColumnWeight = 3;
			return;
		}

		column.ReportColumnWeight = column.IsFillSizeMode ? 2 : 1;
	}

	/// <summary>
	/// Starts a list's grid: new page, title table, bookmark, then the header row. A blank title
	/// clears sectionEntry so group bookmarks attach to the top-level entry.
	/// </summary>
	protected override void OnSkipStarted(ExportItemList list)
	{
		currentList = list;
		sectionTitle = ((ITable)list.Entity).HeaderText;
		PreparePage();
		RunPendingActions();
		AddTitleTable();

		if (!string.IsNullOrWhiteSpace(sectionTitle))
		{
			AddBookmark(sectionTitle, TextLevel.Heading);
		}
		else
		{
			sectionEntry = null;
		}

		StartItemsTable();
	}

	private void RunPendingActions()
	{
		RunWithCleanup((Action)null, (Action)null);
	}

	private void AddTitleTable()
	{
		var table = new SampleRecord();
		table.RawValues = GetFullWidthColumn();

		AddSpacerRow(table);
		table.Entries.Add().Tag.Add(sectionTitle, sectionFont);
		page.Items.Add(table);
		availableHeight -= table.Score();
	}

	private void AddSpacerRow(SampleRecord table)
	{
		table.Entries.Add().Tag.Add(" ", bodyFont);
	}

	/// <summary>
	/// The header row's measured height is kept in headerRowHeight before the table is placed on
	/// the page.
	/// </summary>
	private void StartItemsTable()
	{
		var table = new SampleRecord();
		table.RawValues = columnWidthsText;
		table.Alternate = new BorderSpec(ExportKind.AllItems, GridBorderWeight, GridBorderColor);
		table.End = new Bounds(0, 0, 0, 10);
		table.Count = 1;
		currentTable = table;

		AddColumnHeaders();
		headerRowHeight = currentTable.Score();
		page.Items.Add(currentTable);
	}

	/// <summary>
	/// Excluded columns still get a title entry but no header cell, so the header row has one cell
	/// per grid column.
	/// </summary>
	private void AddColumnHeaders()
	{
		columnTitles = new Dictionary<Guid, string>(currentList.Columns.Count());
		var row = currentTable.Entries.Add();

		foreach (var column in currentList.Columns)
		{
			var title = GetColumnTitle(column);
			columnTitles[column.Key] = title;
			if (IsExcludedColumn(column))
			{
				continue;
			}

			var cell = row.Tag.Add(title, columnHeaderFont);
			cell.Alignment.SetHorizontalAlignment(HorizontalAlignment.Center);
			cell.BackgroundColor = ColumnHeaderBackground;
		}
	}

	/// <summary>
	/// Body entries go under the document root and become the new topEntry. Heading entries go
	/// under topEntry and become sectionEntry. Subheading entries go under sectionEntry, or under
	/// topEntry when none is set. Each entry points to an anchor added to the current page.
	/// </summary>
	private void AddBookmark(string title, TextLevel level)
	{
		var root = document.Items;
		EntryList parent;
		switch (level)
		{
			case TextLevel.Body:
				parent = root;
				break;
			case TextLevel.Heading:
				parent = topEntry;
				break;
			case TextLevel.Subheading:
				parent = sectionEntry ?? topEntry;
				break;
			default:
				throw new ArgumentOutOfRangeException("level", level, null);
		}

		var anchor = new ElementKey(null);
		page.Items.Add(anchor);
		var entry = new NavigationEntry(root) { Anchor = anchor.GetKey(), Title = title };
		parent.Add(entry);

		if (level == TextLevel.Body)
		{
			topEntry = entry;
		}
		else if (level == TextLevel.Heading)
		{
			sectionEntry = entry;
		}
	}

	/// <summary>
	/// Group names are only tracked when grouping is enabled; a null name keeps the previous value
	/// until ClearGroup runs after the row.
	/// </summary>
	protected override void OnBeforeWrite(ExportItemList list)
	{
		var groupName = list.Notes;
		if (Context.Options.SplittingGrouping.GroupingType == GroupingType.None)
		{
			return;
		}

		if (groupName != null)
		{
			currentGroupName = groupName;
		}
	}

	/// <summary>
	/// Writes one item and checks whether the table still fits. If not, and the table holds more
	/// than the rows just added, those rows are trimmed off, a new page and grid are started and
	/// the row is written again. Otherwise the move is deferred to the next call through
	/// pendingNewPage.
	/// </summary>
	protected override void WriteItems(ReportExporter context, ExportItemList list, ExportItemResult[] results)
	{
		var layout = new LayoutState();
		try
		{
			if (pendingNewPage)
			{
				StartNewTablePage();
				pendingNewPage = false;
			}

			alternateRow = !alternateRow;
			bool hasGroup = currentGroupName != null;
			if (hasGroup)
			{
				AddGroupRow();
			}

			layout = WriteRow(list, results);
			if (currentTable.Score() <= availableHeight)
			{
				ClearGroup(hasGroup);
				return;
			}

			var entries = currentTable.Entries;
			int lastIndex = entries.Count - 1;
			// The group row, when present, is moved along with the item's own rows.
			int rowsToMove = hasGroup ? layout.RowCount + 1 : layout.RowCount;
			if (lastIndex > rowsToMove)
			{
				for (int index = 0; index < rowsToMove; index++)
				{
					entries.Resize(lastIndex - index);
				}

				StartNewTablePage();
				if (hasGroup)
				{
					AddGroupRow();
				}

				WriteRow(list, results);
			}
			else
			{
				pendingNewPage = true;
			}

			ClearGroup(hasGroup);
		}
		finally
		{
			// Runs even when writing throws. For example, text-only rows add 0.2 each, so Cleanup
			// runs after about 10,000 such rows.
			accumulatedHeight += layout.GetPageShare(pageSetup);
			if (accumulatedHeight >= MaxAccumulatedHeight)
			{
				accumulatedHeight = 0d;
				Cleanup();
			}
		}
	}

	private void StartNewTablePage()
	{
		PreparePage();
		StartItemsTable();
	}

	private void ClearGroup(bool hasGroup)
	{
		currentGroupName = null;
	}

	/// <summary>
	/// Spans as many columns as the header row has cells and adds a Subheading bookmark under the
	/// current section.
	/// </summary>
	private void AddGroupRow()
	{
		var cell = currentTable.Entries.Add().Tag.Add();
		cell.Alignment.SetHorizontalAlignment(HorizontalAlignment.Right);
		cell.Alignment.SetVerticalAlignment(VerticalAlignment.Middle);
		cell.BackgroundColor = GroupRowBackground;
		cell.ColSpan = currentTable.Entries[0].Tag.Count;
		cell.Margin = GetCellMargin();
		cell.Paragraphs.Add(CreateParagraph(currentGroupName, bodyFont));

		AddBookmark(currentGroupName, TextLevel.Subheading);
	}

	private static Bounds GetCellMargin()
	{
		return new Bounds(2, 8, 2, 8);
	}

	private IEnumerable<ItemListColumnInfoBase> GetExportableColumns(IEnumerable<ItemListColumnInfoBase> allColumns)
	{
		return allColumns.Where(IsExportableColumn);
	}

	private bool IsExcludedColumn(ItemListColumnInfoBase column)
	{
		return excludedColumnKeys.Contains(column.Key);
	}

	private string GetCellText(ItemListColumnInfoBase column, object item)
	{
		return FieldQuoter.Quote(column.GetStringValueByKeyAbstraction(item), null, true);
	}

	/// <summary>
	/// Adds one grid row, plus a nested row for excluded columns and for text too long for its
	/// column. Picture, file-copy and embedded-object columns get special cells; the rest get
	/// quoted text. For example, font size 10 in a 100-wide column moves text longer than 150
	/// characters.
	/// </summary>
	private LayoutState WriteRow(ExportItemList list, ExportItemResult[] results)
	{
		var layout = new LayoutState();

		var formattedResult = results[0] as TextFormatItem.FormattedResult;
		var formatting = formattedResult != null ? formattedResult.FormattingInfo : null;

		var embeddedResult = results[1] as EmbeddedObjectsItem.EmbeddedObjectsResult;
		IEnumerable<Pair<string, string>> embeddedItems = embeddedResult != null ? embeddedResult.Items : null;

		var fileCopyResult = results[2] as FileCopyItem.FileCopyResult;
		IPicture picture = fileCopyResult != null ? fileCopyResult.Picture : null;

		var row = currentTable.Entries.Add();
		layout.RowCount++;
		var extraColumns = new List<ItemListColumnInfoBase>();
		var item = list.State;

		var columns = GetExportableColumns(list.Columns).ToList();
		int columnCount = columns.Count;
		for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
		{
			var column = columns[columnIndex];
			var columnKey = column.Key;

			if (column.IsPictureColumn)
			{
				var content = column.GetValueByKeyAbstraction(item) as byte[];
				var fileName = content != null ? GetColumnFileName(column, content) : string.Empty;
				var image = LoadImage(content, fileName);
				try
				{
					AddPictureCell(row, image, formatting, layout);
				}
				finally
				{
					if (image != null)
					{
						image.Dispose();
					}
				}
				continue;
			}

			if (columnKey.Equals(fileCopyTypeId) && picture != null)
			{
				var image = LoadImage(picture);
				try
				{
					AddPictureCell(row, image, formatting, layout);
				}
				finally
				{
					if (image != null)
					{
						image.Dispose();
					}
				}
				continue;
			}

			if (columnKey.Equals(embeddedTypeId) && embeddedItems != null)
			{
				AddEmbeddedCell(row, embeddedItems, formatting);
				continue;
			}

			var text = FieldQuoter.Quote(column.GetStringValueByKeyAbstraction(item), null, true);
			// columnWidths is indexed by position among exportable columns, matching the list
			// built in OnExportItemsReady.
			if (text.Length * bodyFont.Thickness / columnWidths[columnIndex] > MaxCellTextRatio)
			{
				AddCell(row, string.Empty, formatting, 0);
				extraColumns.Add(column);
				continue;
			}

			AddCell(row, text, formatting, 0);
		}

		// Excluded columns are appended after the long-text ones, so they always appear in the
		// nested row when present.
		extraColumns.AddRange(list.Columns.Where(IsExcludedColumn));
		if (!extraColumns.Any())
		{
			return layout;
		}

		var extraRow = currentTable.Entries.Add();
		AddNestedTableCell(extraRow, columnCount, table =>
		{
			// Nested table has a fixed 60-point label column followed by a value column.
			table.RawValues = string.Format("{0} 0", NestedLabelWidth);
			extraColumns.ForEach(column =>
			{
				var text = GetCellText(column, item);
				// Estimates the nested row's page share from text length, font size and the value
				// width, converted to a fraction of the page content height.
				layout.ExtraHeight += 2f * bodyFont.Thickness * (text.Length * bodyFont.Thickness / (contentWidth - NestedLabelWidth)) / pageSetup.ContentHeight;

				var nestedRow = table.Entries.Add();
				AddCell(nestedRow, columnTitles[column.Key], formatting, 0);
				AddCell(nestedRow, text, formatting, 0);
			});
		});
		layout.RowCount++;

		return layout;
	}

	private Image LoadImage(byte[] imageData, string imageFileName)
	{
		Image image;
		Context.TryCreateThumbnail(imageData, imageFileName, out image);
		return image;
	}

	private Image LoadImage(IPicture picture)
	{
		Image image;
		Context.TryGetThumbnail(picture, out image);
		return image;
	}

	/// <summary>
	/// Scales the image to fit at most thumbnailSize wide and twice that high, encodes it as PNG
	/// and places it in the cell. The fitted height is stored on the layout for the page-share
	/// estimate.
	/// </summary>
	private void AddPictureCell(Entry row, Image image, DataGridAsyncCellFormatting formatting, LayoutState layout)
	{
		layout.HasImage = false;
		if (image == null)
		{
			AddCell(row, string.Empty, formatting, 0);
			layout.HasImage = false;
			return;
		}

		SafeInvoker.Run(() =>
		{
			var horizontalAlignment = HorizontalAlignment.Center;
			var margins = new Bounds(2, 2, 2, 2);
			double maximumHeight = thumbnailSize * 2;
			double maximumWidth = thumbnailSize;
			var bestFitSize = ExportUtilities.CalculateScaledSize(image.Width, image.Height, maximumWidth, maximumHeight);

			var imageStream = new MemoryStream();
			image.Save(imageStream, ReportExporter.PngFormat);

			var imageCell = new SheetCell();
			imageCell.SetHeight(bestFitSize.Height);
			imageCell.SetWidth(bestFitSize.Width);
			var imageAlignment = new AlignmentSettings();
			imageAlignment.SetHorizontalAlignment(horizontalAlignment);
			imageCell.SetParent(imageAlignment);
			imageCell.SetData(imageStream);
			imageCell.SetStyle(margins);

			var targetCell = row.Tag.Add();
			targetCell.BackgroundColor = GetBackgroundColor(formatting);
			targetCell.Paragraphs.Add(imageCell);

			layout.HasImage = true;
			layout.ColumnIndex = bestFitSize.Height;
		}, () => AddCell(row, string.Empty, formatting, 0), (Func<Exception, string>)null);
	}

	/// <summary>
	/// Each pair becomes one paragraph; a non-blank second value makes the caption a link in
	/// linkFont.
	/// </summary>
	private void AddEmbeddedCell(Entry row, IEnumerable<Pair<string, string>> stringPairs, DataGridAsyncCellFormatting formatting)
	{
		var cell = row.Tag.Add();
		cell.BackgroundColor = GetBackgroundColor(formatting);
		cell.Alignment.SetVerticalAlignment(VerticalAlignment.Top);

		foreach (var pair in stringPairs)
		{
			string caption = pair.First;
			string link = pair.Second;
			Document paragraph;
			if (!string.IsNullOrWhiteSpace(link))
			{
				paragraph = CreateParagraph(caption, linkFont);
				paragraph.Owner = new NamedValue(link);
			}
			else
			{
				paragraph = CreateParagraph(caption, bodyFont);
			}

			cell.Paragraphs.Add(paragraph);
		}
	}

	private bool IsLargeValue(string value)
	{
		if (!isLandscape) return false;
		if (value == null) return false;

		return value.Length > LargeValueLength;
	}

	private static string Shorten(string value)
	{
		return FileNameSanitizer.RemoveSuffix(value.Substring(0, LargeValueLength), Ellipsis, StringComparison.InvariantCulture) + Ellipsis;
	}

	private static string ShortenToSuffix(string value)
	{
		return Ellipsis + FileNameSanitizer.RemovePrefix(value, Ellipsis, StringComparison.InvariantCulture);
	}

	private void AddCell(Entry row, string value, DataGridAsyncCellFormatting formatting, int columnSpan = 0)
	{
		var cell = row.Tag.Add(value ?? string.Empty, bodyFont);
		cell.BackgroundColor = GetBackgroundColor(formatting);
		cell.Margin = GetCellMargin();
		cell.Alignment.SetVerticalAlignment(VerticalAlignment.Top);
		cell.ColSpan = columnSpan;
	}

	private TableCell AddNestedTableCell(Entry row, int columnSpan, Action<SampleRecord> contentFilling)
	{
		var result = row.Tag.Add();
		result.ColSpan = columnSpan;

		var table = new SampleRecord();
		result.Paragraphs.Add(table);
		contentFilling(table);

		return result;
	}

	/// <summary>
	/// Conditional formatting colour wins; otherwise rows alternate between the tinted and white
	/// background as alternateRow toggles per WriteItems call.
	/// </summary>
	private Color GetBackgroundColor(DataGridAsyncCellFormatting formatting)
	{
		if (formatting != null)
		{
			return formatting.BackColor;
		}

		if (alternateRow)
		{
			return AlternateRowBackground;
		}

		return Color.White;
	}

	protected override void OnGroupClosed()
	{
		base.ResetState();
	}

	protected override void ResetSkipState()
	{
	}

	private void SaveDocumentLogged()
	{
		RunLogged(new Action(SaveDocument));
	}

	private void ReadLogoSize()
	{
		using (var image = new Bitmap(logoPath))
		{
			logoWidth = image.Width;
			logoHeight = image.Height;
		}
	}

	private bool OnException(Exception exception)
	{
		Context.TaskStatus.FailureOccurred();
		return false;
	}

	private bool IsExportableColumn(ItemListColumnInfoBase column)
	{
		return !IsExcludedColumn(column);
	}

	/// <summary>
	/// Writes the finished PDF to the stream under the current writer.
	/// </summary>
	private void SaveDocument()
	{
		document.WritePdf(GetWriter().BaseStream);
	}

	/// <summary>
	/// Per-row layout figures from WriteRow; ColumnIndex holds the fitted image height used by
	/// GetPageShare.
	/// </summary>
	private class LayoutState
	{
		public int RowCount;
		public bool HasImage;
		public int ColumnIndex;
		public double ExtraHeight;

		/// <summary>
		/// Each row counts 0.2 of a page, plus the nested-row estimate. An image row adds its
		/// height plus 120 over the content height: a 60-point image on a 720-point content area
		/// adds 180/720 = 0.25.
		/// </summary>
		public double GetPageShare(PageSetup pageSetup)
		{
			double result = 0d;
			if (HasImage)
			{
				result += (ColumnIndex + ImageRowReserve) / pageSetup.ContentHeight;
			}

			result += 0.2 * RowCount + ExtraHeight;
			return result;
		}
	}

	/// <summary>
	/// Bookmark depth used by AddBookmark to choose the parent entry.
	/// </summary>
	private enum TextLevel
	{
		Body = 0,
		Heading = 1,
		Subheading = 2,
	}
}
