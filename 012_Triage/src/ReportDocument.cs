/*
 * Builds a PDF with QuestPDF from an in-memory model: an optional table-of-contents page set drawn
 * from Items, then one page set for each entry in Sections. Compose drives the layout, and
 * ComposeElement picks what to draw for each child object by its runtime type: text, image,
 * section anchor, table or page break. Tables send cell paragraphs back into the same element
 * handling. Each element and table cell is composed through the replaceable Invoker delegate.
 * Layout must be assigned before WritePdf, because every page set reads its size and margins from
 * it.
 */
using System;
using System.IO;
using System.Linq;
using QuestPDF;
using QuestPDF.Drawing;
using QuestPDF.Elements.Table;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using SkiaSharp;
using Document = Fennetor.Triage.Reports.Pdf.Document;
using Record = Fennetor.Triage.Reports.Pdf.Record;

internal class ReportDocument : IDocument
{
	public ReportDocument()
	{
		// These are static QuestPDF settings, so creating any instance changes them for the whole
		// process. The threshold raises the limit QuestPDF applies before it throws a layout
		// exception. Turning off the glyph check lets text with glyphs missing from every font
		// render instead of throwing.
		Settings.DocumentLayoutExceptionThreshold = 20000;
		Settings.CheckIfAllTextGlyphsAreAvailable = false;
	}

	public PageSetup Layout { get; set; }

	public ElementCollection Sections { get; } = new ElementCollection();

	public EntryList Items { get; } = new EntryList();

	public Record Contents { get; set; } = new Record();

	/// <summary>
	/// The default runs each composition step at once. Assigning another delegate changes how every
	/// element and table cell is composed.
	/// </summary>
	public Action<Action> Invoker { get; set; } = delegate(Action action)
	{
		action();
	};

	public void WritePdf(Stream stream)
	{
		this.GeneratePdf(stream);
	}

	public DocumentMetadata GetMetadata()
	{
		return DocumentMetadata.Default;
	}

	private void ConfigurePage(PageDescriptor page)
	{
		// The four Bounds fields are used as sides: X is the left margin, Y the top, Width the
		// right and Height the bottom.
		page.Size((float)this.Layout.Width, (float)this.Layout.Height);
		page.MarginLeft((float)this.Layout.Margins.X);
		page.MarginTop((float)this.Layout.Margins.Y);
		page.MarginRight((float)this.Layout.Margins.Width);
		page.MarginBottom((float)this.Layout.Margins.Height);
		// Glyphs missing from the default font are looked up in each fallback family in turn.
		// WrapAnywhere lets a long word break mid-word instead of overflowing.
		page.DefaultTextStyle((TextStyle x) => x.WrapAnywhere(true)
			.Fallback((TextStyle symbol) => symbol.FontFamily("Segoe UI Symbol")
				.Fallback((TextStyle emoji) => emoji.FontFamily("Segoe UI Emoji")
					.Fallback((TextStyle cjk) => cjk.FontFamily("SimSun")))));
	}

	public void Compose(IDocumentContainer container)
	{
		// The contents page set is added only when there is at least one top-level entry;
		// Contents.Session, if set, supplies its header.
		bool hasEntries = this.Items.Any<NavigationEntry>();
		if (hasEntries)
		{
			container.Page(delegate(PageDescriptor page)
			{
				this.ConfigurePage(page);
				bool hasSession = this.Contents.Session != null;
				if (hasSession)
				{
					page.Header().Element(delegate(IContainer header)
					{
						this.ComposeContent(header, this.Contents.Session.Content);
					});
				}
				page.Content().Element(this.ComposeTableOfContents);
			});
		}
		// Each section becomes its own page set, so it starts on a new page and may flow over
		// several pages.
		SequenceHelper.ForEach<DocumentPage>(this.Sections, delegate(DocumentPage section)
		{
			container.Page(delegate(PageDescriptor page)
			{
				this.ConfigurePage(page);
				bool hasFooter = section.Footer != null;
				if (hasFooter)
				{
					FluentExtensions.ApplyPadding(page.Header(), section.Footer.Margins).Element(delegate(IContainer header)
					{
						this.ComposeContent(header, section.Footer.Content);
					});
				}
				page.Content().Element(delegate(IContainer content)
				{
					this.ComposeContent(content, section);
				});
				bool hasHeader = section.Header != null;
				if (hasHeader)
				{
					page.Footer().Element(delegate(IContainer footer)
					{
						this.ComposeContent(footer, section.Header.Content);
					});
				}
			});
		});
	}

	private void ComposeTableOfContents(IContainer container)
	{
		container.Decoration(this.ComposeDecoration);
	}

	private void ComposeEntry(IContainer container, int level, string title, string anchor)
	{
		container.SectionLink(anchor).Row(delegate(RowDescriptor row)
		{
			// Entries are indented 10 points per level, so an entry at level 2 gets 20 points of
			// left padding.
			FluentExtensions.ApplySpanStyle(row.AutoItem().PaddingLeft((float)(10 * level)).Text(title), this.Contents.Modified);
			// The relative item fills the width between title and page number with a 1-point-high
			// dotted leader, raised 3 points toward the text baseline.
			row.RelativeItem(1f).PaddingHorizontal(2f).AlignBottom()
				.TranslateY(-3f)
				.Height(1f)
				.Canvas(ReportDocument.DrawDashedLine);
			row.AutoItem().Text(delegate(TextDescriptor text)
			{
				// This resolves to the first page of the section whose name matches anchor, which
				// ComposeElement registers for ElementKey items.
				FluentExtensions.ApplySpanStyle(text.BeginPageNumberOfSection(anchor), this.Contents.Modified);
			});
		});
	}

	private void ComposeContent(IContainer container, DocumentPage section)
	{
		// A null or empty item list draws nothing and leaves the container empty.
		ChildCollection items = section.Items;
		bool noItems = items == null;
		if (!noItems)
		{
			bool isEmpty = !items.Any<object>();
			if (!isEmpty)
			{
				container.Column(delegate(ColumnDescriptor column)
				{
					this.ComposeElements(column.Item, items);
				});
			}
		}
	}

	private void ComposeContent(IContainer container, ChildCollection children)
	{
		bool noChildren = children == null;
		if (!noChildren)
		{
			bool isEmpty = !children.Any<object>();
			if (!isEmpty)
			{
				container.Column(delegate(ColumnDescriptor column)
				{
					this.ComposeElements(column.Item, children);
				});
			}
		}
	}

	private void ComposeContent(IContainer container, SampleRecord table)
	{
		bool noTable = table == null;
		if (!noTable)
		{
			// The table's End padding and Anchor border wrap the whole table; the per-cell Start
			// padding and Alternate border are applied in ComposeCell.
			container = FluentExtensions.ApplyBorder(FluentExtensions.ApplyPadding(container, table.End), table.Anchor);
			container.Table(delegate(TableDescriptor tableDescriptor)
			{
				tableDescriptor.ColumnsDefinition(delegate(TableColumnsDefinitionDescriptor columns)
				{
					// Each sample adds one column: 0 means an equal share of the leftover width,
					// any other value a fixed width. For samples 50, 0, 0 the result is a 50-point
					// column plus two columns that split the rest evenly.
					table.Samples.ForEach(delegate(float x)
					{
						bool isRelative = x == 0f;
						if (isRelative)
						{
							columns.RelativeColumn(1f);
						}
						else
						{
							columns.ConstantColumn(x);
						}
					});
				});
				SequenceHelper.ForEach<Entry>(table.Entries, delegate(Entry tableRow, int rowIndex)
				{
					SequenceHelper.ForEach<TableCell>(tableRow.Tag, delegate(TableCell tableCell, int cellIndex)
					{
						this.Invoker(delegate
						{
							ITableCellContainer cell = tableDescriptor.Cell();
							// Spanning cells get a row and a column like other cells, plus their
							// column span. Table rows and columns are 1-based, so the
							// indices are shifted by one.
							if (tableCell.ColSpan > 0)
							{
								cell = cell.ColumnSpan((uint)tableCell.ColSpan).Row((uint)(rowIndex + 1)).Column((uint)(cellIndex + 1));
							}
							else
							{
								cell = cell.Row((uint)(rowIndex + 1)).Column((uint)(cellIndex + 1));
							}
							// Every cell gets the table's Alternate border, and also the table's
							// Start padding unless the cell has its own margin.
							this.ComposeCell(cell, tableCell, table.Start, table.Alternate);
						});
					});
				});
			});
		}
	}

	private void ComposeCell(IContainer container, TableCell tableCell, Bounds tableMargin, BorderSpec tableBorder)
	{
		IContainer bordered = FluentExtensions.ApplyBorder(container.Background(FluentExtensions.ToHexString(tableCell.BackgroundColor)), tableBorder);
		Bounds margin = tableCell.Margin;
		// A cell's own Margin takes precedence over the table-wide padding.
		IContainer padded = FluentExtensions.ApplyAlignment(FluentExtensions.ApplyPadding(bordered, margin ?? tableMargin), tableCell);
		bool hasText = tableCell.Text != null;
		if (hasText)
		{
			// A cell with Text shows only that text, and its Paragraphs are ignored; otherwise the
			// paragraphs are composed recursively as a column.
			FluentExtensions.AddText(padded, tableCell.Text, tableCell.Style);
		}
		else
		{
			padded.Column(delegate(ColumnDescriptor column)
			{
				this.ComposeElements(column.Item, tableCell.Paragraphs);
			});
		}
	}

	private void ComposeElements(Func<IContainer> createItem, ChildCollection elements)
	{
		SequenceHelper.ForEach<object>(elements, delegate(object element)
		{
			this.Invoker(delegate
			{
				this.ComposeElement(createItem, element);
			});
		});
	}

	private void ComposeElement(Func<IContainer> createItem, object element)
	{
		// createItem is called only for a matched type, so an object of any other type adds no
		// column item at all.
		Document document = element as Document;
		if (document != null)
		{
			IContainer container = createItem();
			if (document.Owner != null)
			{
				// The text is wrapped in a hyperlink whose target is the owner's name.
				container = container.Hyperlink(document.Owner.GetName());
			}
			FluentExtensions.ApplyText(container, document);
			return;
		}
		SheetCell image = element as SheetCell;
		if (image != null)
		{
			this.ComposeImage(createItem, image);
			return;
		}
		ElementKey key = element as ElementKey;
		if (key != null)
		{
			// This registers a named section that table-of-contents links and page numbers resolve
			// against.
			createItem().Section(key.GetKey());
			return;
		}
		SampleRecord table = element as SampleRecord;
		if (table != null)
		{
			this.ComposeContent(createItem(), table);
			return;
		}
		if (element is EmptyElement)
		{
			createItem().PageBreak();
		}
	}

	private void ComposeImage(Func<IContainer> image, SheetCell chartImage)
	{
		// With no stream, the label is passed to Image as the image source; if the label is also
		// empty, nothing is drawn.
		bool noData = chartImage.GetData() == null;
		if (noData)
		{
			bool noLabel = string.IsNullOrEmpty(chartImage.GetLabel());
			if (!noLabel)
			{
				FluentExtensions.ApplyLayoutDefaults(image(), chartImage).Image(chartImage.GetLabel(), ImageScaling.FitArea);
			}
		}
		else
		{
			// The stream is rewound so it is read from its start even if its position was moved
			// earlier.
			chartImage.GetData().Seek(0L, SeekOrigin.Begin);
			FluentExtensions.ApplyLayoutDefaults(image(), chartImage).Image(chartImage.GetData(), ImageScaling.FitArea);
		}
	}

	private void ComposeDecoration(DecorationDescriptor decoration)
	{
		// An optional label is placed above the entry column, styled with Contents.Created, while
		// entries use Contents.Modified.
		bool hasLabel = !string.IsNullOrEmpty(this.Contents.Label);
		if (hasLabel)
		{
			FluentExtensions.ApplySpanStyle(decoration.Before().PaddingBottom(5f).Text(this.Contents.Label), this.Contents.Created);
		}
		decoration.Content().Column(this.ComposeEntries);
	}

	private void ComposeEntries(ColumnDescriptor contentColumn)
	{
		contentColumn.Spacing(5f);
		// Entries are visited through Traverse with their nesting level; only NavigationEntry
		// instances produce a row.
		SequenceHelper.Traverse<EntryList>(this.Items, (EntryList x) => x, delegate(EntryList content, int level)
		{
			NavigationEntry entry = content as NavigationEntry;
			if (entry != null)
			{
				contentColumn.Item().Element(delegate(IContainer container)
				{
					this.ComposeEntry(container, level, entry.Title, entry.Anchor);
				});
			}
			return false;
		});
	}

	private static void DrawDashedLine(SKCanvas canvas, Size size)
	{
		using (SKPaint skpaint = new SKPaint())
		{
			skpaint.StrokeWidth = size.Height;
			// The dash pattern draws 1 unit and skips 3, and the stroke is as thick as the canvas
			// is high, so the line fills its 1-point-high slot.
			skpaint.PathEffect = SKPathEffect.CreateDash(new float[]
			{
				1f,
				3f
			}, 0f);
			canvas.DrawLine(0f, 0f, size.Width, 0f, skpaint);
		}
	}
}
