/*
 * Builds an HTML report by filling template files from the reports folder and writing the results
 * through the session writer. ApplyTemplate is the shared step: it reads a template, replaces
 * placeholder tokens, and returns the text. When the export file is created, OnFileCreated writes
 * three things in order: the page head (inline CSS and logo), then the table-header fragment, then
 * the body buffer. Subclasses then use the protected helpers to emit paragraph headers, category
 * rows, links, the header-table closing fragment and the page footer. Font sizes, colours and the
 * logo size come from StyleOptions and the logo image.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Text;
using System.Collections.Generic;

using EvidenceCenter.ViewDataProvider.Interfaces.Export;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.PersistentOptions.Export;

using FileSystem = Fennetor.IO;

public abstract class HtmlReportExporter : ExportSessionBase {
	protected const string ReportsFolder = "Resources\\reports";

	private StringBuilder bodyContent;

	private const string boldText = "font-weight: bold;";

	/// <summary>
	/// Caps the logo height in HtmlLogo and also fills __headerHeight__ in the page template, so a
	/// scaled logo fits the header.
	/// </summary>
	private const int headerHeight = 85;

	protected const string BeigeColor = "beige";
	protected const string LightGreyColor = "lightgrey";

	protected const string StandardBoldTextClass = "standardBoldText";
	protected const string StandardTextClass = "standardText";
	protected const string DocumentTableClass = "documentTable";
	protected const string HeaderTableClass = "headerTable";
	protected const string BorderTableClass = "borderTable";

	protected const string EmptyRowHtml = "<tr><td>&nbsp;</td></tr>";

	/// <summary>
	/// Путь до файла-шаблона страницы HTML в папке отчётов.
	/// </summary>
	private static string htmlPagePath => FileSystem.Path.Combine(ReportsFolder, "ReportHeader.html");

	private static string cssPagePath => FileSystem.Path.Combine(ReportsFolder, "ReportStyleCommon.css");

	/// <summary>
	/// Путь до файла-шаблона нижнего колонтитула страницы HTML в папке отчётов.
	/// </summary>
	private static string footerPagePath => FileSystem.Path.Combine(ReportsFolder, "ReportFooter.html");

	private static string logoHtmlPath => FileSystem.Path.Combine(ReportsFolder, "ReportLogo.html");

	private static string nonTrialSample => FileSystem.Path.Combine(ReportsFolder, "ReportNonTrialCaption.html");

	private static string headerHtmlPath => FileSystem.Path.Combine(ReportsFolder, "ReportHeaderText.html");


	private static string tableHeaderFragmentPath => FileSystem.Path.Combine(ReportsFolder, "ReportSimpleTableHeaderFragment.html");

	private static string paragaphHeaderFragmentPath => FileSystem.Path.Combine(ReportsFolder, "ReportParagaphHeaderFragment.html");

	private static string categoryFragmentPath => FileSystem.Path.Combine(ReportsFolder, "ReportCategoryFragment.html");

	private static string headerTableSimplePath => FileSystem.Path.Combine(ReportsFolder, "ReportHeaderTableFooter.html");

	private static string linkTextFragmentPath => FileSystem.Path.Combine(ReportsFolder, "ReportLinkTextFragment.html");

	/// <inheritdoc/>
	protected override string GetFileTemplate() { return "html"; }

	/// <summary>
	/// True fills __screenWide__ with "auto", false with "fixed"; subclasses override it to change
	/// the table layout.
	/// </summary>
	protected virtual bool IsScreenWide { get { return true; } }

	protected HtmlReportExporter(IDevicePropertiesHelper devicePropertiesHelper) : base(devicePropertiesHelper) { }

	/// <inheritdoc/>
	protected override void OnStreamOpened(ReportExporter reportExporter) {
		reportExporter.ResolveReportFile();
	}
	/// <inheritdoc/>
	protected override void OnFileCreated(ReportExporter reportExporter, string exportPath) {
		// The styled page head must be written before ResetState adds the table header, otherwise
		// the fragments land outside the page head. The last path segment becomes headerText and
		// ReportFile becomes licenseNumber, which HtmlLogo uses.
		WriteStyledBlock(exportPath, reportExporter.Options.Style, reportExporter.PathSegments.Last(), reportExporter.ReportFile);

		ResetState();

		GetWriter().WriteLine(bodyContent);
	}

	/// <summary>
	/// Читает HTML-шаблон, заменяет в нём параметры из списка и дописывает результат в указанный буфер, если он задан.
	/// </summary>
	/// <param name="stringBuilder">Буфер, в который дописывается результат</param>
	/// <param name="htmlTemplatePath">Путь до файла-шаблона</param>
	/// <param name="parameters">Список параметров для замены</param>
	/// <returns>Заполненный шаблон</returns>
	protected static StringBuilder ApplyTemplate(StringBuilder stringBuilder, string htmlTemplatePath, IEnumerable<Tuple<string, string>> parameters) {
		// The template text comes from ReportFiles.Read's callback; templateBuilder is assigned
		// only there.
		StringBuilder templateBuilder = null;

		ReportFiles.Read(htmlTemplatePath, (stream) => {
			using(FileSystem.StreamReader streamReader = new FileSystem.StreamReader(stream, Encoding.UTF8)) {
				templateBuilder = new StringBuilder(streamReader.ReadToEnd());

				if(parameters != null) {
					// Replacements run one after another over the whole text, and each one
					// replaces every occurrence. A value that contains a later token in the list
					// is therefore replaced again, so the order of the parameters matters.
					SequenceHelper.ForEach(parameters, (newValue) => {
						templateBuilder.Replace(newValue.Item1, newValue.Item2);
					});
				}
			}
		});

		// With a null buffer, the filled template is only returned; otherwise it is also appended
		// to the caller's buffer.
		if(stringBuilder != null) {
			stringBuilder.Append(templateBuilder);
		}

		return templateBuilder;
	}

	private StringBuilder CreateStyle(StyleOptions parameters) {
		string decor;
		float fontSize1;
		string fontColor;
		StringBuilder addedCss;

		// Underline wins when both Underline and Strikeout are set.
		if(parameters.Underline)
			decor = "underline";
		else if(parameters.Strikeout)
			decor = "line-through";
		else
			decor = "normal";

		// Title and header sizes scale from the standard size; for example, FontSize 10 gives 13
		// for the title and 15 for the header.
		fontSize1 = parameters.FontSize;
		fontColor = "color: " + ExportUtilities.GetColorName(parameters.Color).ToLower() + ";";
		// Fills __extraCss__; the base buffer is empty, so extra CSS comes only from a
		// NewOutputBuffer override.
		addedCss = NewOutputBuffer();

		return ApplyTemplate(null, cssPagePath, new[] {
			Tuple.Create("__screenWide__", IsScreenWide ? "auto" : "fixed"),
			Tuple.Create("__standardFontSize__", FileNameSanitizer.ToInvString(parameters.FontSize)),
			Tuple.Create("__titleFontSize__", FileNameSanitizer.ToInvString(fontSize1 * 1.3f)),
			Tuple.Create("__headerFontSize__", FileNameSanitizer.ToInvString(fontSize1 * 1.5f)),
			Tuple.Create("__fontName__", parameters.FontName),
			Tuple.Create("__fontWeight__", parameters.Bold ? "bold" : "normal"),
			Tuple.Create("__fontStyle__", parameters.Italic ? "italic" : "normal"),
			Tuple.Create("__decor__", decor),
			Tuple.Create("__blackColor__", "color: #0c2536;"),
			Tuple.Create("__boldFont__", boldText),
			Tuple.Create("__selectedFontColor__", "color: #0098cc;"),
			Tuple.Create("__color__", fontColor),
			Tuple.Create("__redColor__", "color: #F15A29;"),
			Tuple.Create("__extraCss__", addedCss.ToString()) });
	}

	protected virtual StringBuilder NewOutputBuffer() => new StringBuilder();

	protected void WriteStyledBlock(string exportPath, StyleOptions exportData, string headerText, string licenseNumber) {
		GetWriter().Write(BuildStyledBlock(exportPath, exportData, headerText, licenseNumber));
	}

	protected StringBuilder BuildStyledBlock(string htmlPath, StyleOptions exportData, string headerText, string licenseNumber) {
		StringBuilder document = new StringBuilder();

		// The page template receives the complete CSS and logo HTML as token values; __nonTriage__
		// is always cleared here.
		ApplyTemplate(document, htmlPagePath, new[] {
			Tuple.Create("__headerHeight__", FileNameSanitizer.ToInvString(headerHeight)),
			Tuple.Create("__css__", CreateStyle(exportData).ToString()),
			Tuple.Create("__logo__", HtmlLogo(headerText, licenseNumber, exportData)),
			Tuple.Create("__nonTriage__", string.Empty) });

		return document;
	}

	private static string HtmlLogo(string sourcePath, string licenseText, StyleOptions exportOptions) {
		// A blank licenseText, which is the report file passed in from OnFileCreated, yields no
		// logo markup at all.
		if(string.IsNullOrWhiteSpace(licenseText))
			return string.Empty;

		int logoHeight = 0, logoWidth = 0;

		Size imageSize;

		// Only the image's pixel size is read here, from the logo path resolved from the style
		// options.
		using(FileSystem.FileInfo fileInfo = FileSystem.Model.FileInfoModel.Create(LogoExporter.ResolveLogoPath(exportOptions), 0UL, 0UL)) {
			imageSize = ImageSizeReader.GetSize(fileInfo);
		}

		logoWidth = imageSize.Width;
		logoHeight = imageSize.Height;

		// Scaling keeps the aspect ratio: a 200x170 logo becomes round(200*85/170)=100 wide and 85
		// high.
		if(imageSize.Height > headerHeight) {
			logoWidth = MathHelper.RoundToInt(logoWidth * (float)headerHeight / imageSize.Height);
			logoHeight = headerHeight;
		}

		// A second cap limits the width to half the page width. If maxLogoWidth were 300, a 400x85
		// logo would become 300 wide and round(85*300/400)=64 high.
		int maxLogoWidth = LayoutConstants.PageWidth / 2;

		if(logoWidth > maxLogoWidth) {
			logoHeight = MathHelper.RoundToInt((float)logoHeight * maxLogoWidth / logoWidth);
			logoWidth = maxLogoWidth;
		}

		// The logo is referenced by a path that ExportUtilities.GetRelativePath computes from the
		// two arguments, not by an absolute path.
		string relativeLogoPath = ExportUtilities.GetRelativePath(licenseText, sourcePath);

		return ApplyTemplate(null, logoHtmlPath, new[] {
			Tuple.Create("__logoWidth__", FileNameSanitizer.ToInvString(logoWidth)),
			Tuple.Create("__logoHeight__", FileNameSanitizer.ToInvString(logoHeight)),
			Tuple.Create("__relativeLogoPath__", relativeLogoPath) }).ToString();
	}

	/// <summary>
	/// Picks the template by the result of BuildTitle. An empty title uses the header-text-only
	/// template; otherwise the license info is added without going through ExportFilterString,
	/// unlike the header text.
	/// </summary>
	private string HtmlNonTrialLogo(string headerText) {
		string licenseInfo = BuildTitle();

		if(string.IsNullOrEmpty(licenseInfo)) {
			return ApplyTemplate(null, headerHtmlPath, new[] {
				Tuple.Create("__headerText__", FileNameSanitizer.ExportFilterString(headerText)) }).ToString();
		}

		return ApplyTemplate(null, nonTrialSample, new[] {
			Tuple.Create("__headerText__", FileNameSanitizer.ExportFilterString(headerText)),
			Tuple.Create("__licenseInfo__", licenseInfo) }).ToString();
	}

	/// <summary>
	/// Writes the table-header fragment; subclasses change it by overriding BuildHeader.
	/// </summary>
	protected void ResetState() {
		GetWriter().Write(BuildHeader());
	}
	protected virtual StringBuilder BuildHeader() {
		return ApplyTemplate(null, tableHeaderFragmentPath, null);
	}

	/// <summary>
	/// For each group, this emits a paragraph header, then one category row per entry, then an
	/// empty spacer row to separate the groups.
	/// </summary>
	private StringBuilder DocumentInfoFragment(ExportOptions options, IHistoryRecord caseInfo) {
		StringBuilder infoContent = new StringBuilder();

		SequenceHelper.ForEach(EnumerateGroups(options, caseInfo), (group) => {
			infoContent.Append(MakeUniqueKey(group.Key));
			SequenceHelper.ForEach(group, (row) => {
				infoContent.Append(BuildCategory(row.Label, row.Value));
			});
			infoContent.Append(EmptyRowHtml);
		});
		return infoContent;
	}

	/// <inheritdoc/>
	protected override void OnHeaderChanged(string headerText) {
		GetWriter().Write(MakeUniqueKey(headerText));
	}

	/// <summary>
	/// Renders the paragraph-header fragment with the header text passed through
	/// ExportFilterString.
	/// </summary>
	protected static StringBuilder MakeUniqueKey(string headerText) {
		return ApplyTemplate(null, paragaphHeaderFragmentPath, new[] {
			Tuple.Create("__headerText__", FileNameSanitizer.ExportFilterString(headerText)) });
	}

	/// <summary>
	/// Writes one category row per column, using the column title and the value the column reads
	/// from keyMapping.
	/// </summary>
	protected void WriteColumns(IEnumerable<ItemListColumnInfoBase> columnsInfo, object keyMapping) {
		SequenceHelper.ForEach(columnsInfo, (columnInfo) => {
			WriteCategory(GetColumnTitle(columnInfo), columnInfo.GetStringValueByKeyAbstraction(keyMapping));
		});
	}
	protected void WriteCategory(string tableName, string tableValue) {
		GetWriter().Write(BuildCategory(tableName, tableValue));
	}
	/// <summary>
	/// Both the category and the value pass through ExportFilterString before insertion.
	/// </summary>
	protected static StringBuilder BuildCategory(string category, string value ) {
		return ApplyTemplate(null, categoryFragmentPath, new[] {
			Tuple.Create("__category__", FileNameSanitizer.ExportFilterString(category)),
			Tuple.Create("__value__", FileNameSanitizer.ExportFilterString(value))
			});
	}

	/// <summary>
	/// Writes the fragment that closes the header table opened by the table-header fragment.
	/// </summary>
	protected void WriteHeaderTableFooter() {
		GetWriter().Write(DeferWrite());
	}

	protected static StringBuilder DeferWrite() {
		return ApplyTemplate(null, headerTableSimplePath, null);
	}

	protected void WriteFooter() {
		GetWriter().Write(BuildFooter());
	}
	protected static StringBuilder BuildFooter() {
		return ApplyTemplate(null, footerPagePath, null);
	}
	/// <summary>
	/// A null linkText returns linkValue as plain text with no link markup, while an empty string
	/// still gets the template. The link target is inserted as given; only the visible text is
	/// filtered.
	/// </summary>
	protected static string BuildLink(string linkText, string linkValue) {
		if(linkText == null) {
			return linkValue;
		}

		return ApplyTemplate(null, linkTextFragmentPath, new[] {
			Tuple.Create("__linkText__", FileNameSanitizer.ExportFilterString(linkText)),
			Tuple.Create("__link__", linkValue) }).ToString();
	}
}
