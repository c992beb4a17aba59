// Stand-in for the QuestPDF package (not served here): the fluent API the callers use to build a
// document — pages with header, content and footer; padding, alignment, borders, backgrounds,
// links, sections, page breaks, images, canvases; rows, columns, decorations, tables; text spans
// and their styles. Each call puts a layout element into the container it is called on.
using System;
using System.IO;
using PdfSharp.Drawing;
using QuestPDF.Elements.Table;
using QuestPDF.Infrastructure;
using QuestPDF.Layout;

namespace QuestPDF.Fluent
{
    public class PageDescriptor
    {
        internal float Width = QuestPDF.Helpers.PageSizes.A4.Width;
        internal float Height = QuestPDF.Helpers.PageSizes.A4.Height;
        internal float MarginLeftValue, MarginTopValue, MarginRightValue, MarginBottomValue;
        internal TextStyle TextStyle = new TextStyle();
        internal readonly ContainerElement HeaderSlot = new ContainerElement();
        internal readonly ContainerElement ContentSlot = new ContainerElement();
        internal readonly ContainerElement FooterSlot = new ContainerElement();

        public void Size(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public void MarginLeft(float value) => MarginLeftValue = value;
        public void MarginTop(float value) => MarginTopValue = value;
        public void MarginRight(float value) => MarginRightValue = value;
        public void MarginBottom(float value) => MarginBottomValue = value;

        public void DefaultTextStyle(Func<TextStyle, TextStyle> handler) => TextStyle = handler(new TextStyle()) ?? new TextStyle();

        /// <summary>Drawn at the top of every page.</summary>
        public IContainer Header() => HeaderSlot;

        /// <summary>Drawn between header and footer, going on over as many pages as it needs.</summary>
        public IContainer Content() => ContentSlot;

        /// <summary>Drawn at the bottom of every page.</summary>
        public IContainer Footer() => FooterSlot;
    }

    public static class PageExtensions
    {
        public static void Page(this IDocumentContainer document, Action<PageDescriptor> handler)
        {
            var page = new PageDescriptor();
            handler(page);
            ((DocumentContainer)document).Pages.Add(page);
        }
    }

    public class RowDescriptor
    {
        internal readonly RowElement Row = new RowElement();

        /// <summary>As wide as its content.</summary>
        public IContainer AutoItem() => Add(true, 0);

        /// <summary>A share (size) of the width the auto items leave.</summary>
        public IContainer RelativeItem(float size = 1) => Add(false, size);

        private IContainer Add(bool auto, float size)
        {
            var item = new ContainerElement();
            Row.Items.Add((item, auto, size));
            return item;
        }
    }

    public class ColumnDescriptor
    {
        internal readonly ColumnElement Column = new ColumnElement();

        public void Spacing(float value) => Column.Spacing = value;

        /// <summary>The next item down the column.</summary>
        public IContainer Item()
        {
            var item = new ContainerElement();
            Column.Items.Add(item);
            return item;
        }
    }

    public class DecorationDescriptor
    {
        internal readonly DecorationElement Decoration = new DecorationElement();

        /// <summary>Repeated above the content on every page.</summary>
        public IContainer Before() => Decoration.Before;

        public IContainer Content() => Decoration.Content;
    }

    public class TableColumnsDefinitionDescriptor
    {
        internal readonly TableElement Table;

        internal TableColumnsDefinitionDescriptor(TableElement table)
        {
            Table = table;
        }

        /// <summary>A fixed width in points.</summary>
        public void ConstantColumn(float width) => Table.Columns.Add((false, width));

        /// <summary>A share of the width the constant columns leave.</summary>
        public void RelativeColumn(float size = 1) => Table.Columns.Add((true, size));
    }

    public class TableDescriptor
    {
        internal readonly TableElement Table = new TableElement();

        public void ColumnsDefinition(Action<TableColumnsDefinitionDescriptor> handler) => handler(new TableColumnsDefinitionDescriptor(Table));

        public ITableCellContainer Cell()
        {
            var cell = new TableCellElement();
            Table.Cells.Add(cell);
            return cell;
        }
    }

    public static class TableCellExtensions
    {
        public static ITableCellContainer Row(this ITableCellContainer cell, uint row)
        {
            ((TableCellElement)cell).Row = row;
            return cell;
        }

        public static ITableCellContainer Column(this ITableCellContainer cell, uint column)
        {
            ((TableCellElement)cell).Column = column;
            return cell;
        }

        public static ITableCellContainer ColumnSpan(this ITableCellContainer cell, uint span)
        {
            ((TableCellElement)cell).ColumnSpan = span;
            return cell;
        }
    }

    public class TextSpanDescriptor
    {
        internal readonly TextSpan Span;

        internal TextSpanDescriptor(TextSpan span)
        {
            Span = span;
        }
    }

    public class TextDescriptor
    {
        internal readonly TextElement Text = new TextElement();

        public TextSpanDescriptor Span(string text) => Add(new TextSpan { Text = _ => text });

        public TextSpanDescriptor CurrentPageNumber() =>
            Add(new TextSpan { Text = context => context.PageNumber.ToString(), DependsOnPage = true });

        /// <summary>The page on which the named section begins (as known once laid out).</summary>
        public TextSpanDescriptor BeginPageNumberOfSection(string sectionName) =>
            Add(new TextSpan { Text = context => (context.FindSectionPage(sectionName) ?? 0).ToString(), DependsOnPage = true });

        private TextSpanDescriptor Add(TextSpan span)
        {
            Text.Spans.Add(span);
            return new TextSpanDescriptor(span);
        }
    }

    public static class TextSpanDescriptorExtensions
    {
        public static TextSpanDescriptor FontFamily(this TextSpanDescriptor span, string family) => Set(span, s => s.FontFamily = family);
        public static TextSpanDescriptor FontSize(this TextSpanDescriptor span, float size) => Set(span, s => s.FontSize = size);
        public static TextSpanDescriptor FontColor(this TextSpanDescriptor span, string color) => Set(span, s => s.Color = color);
        public static TextSpanDescriptor Bold(this TextSpanDescriptor span) => Set(span, s => s.Bold = true);
        public static TextSpanDescriptor Italic(this TextSpanDescriptor span, bool value = true) => Set(span, s => s.Italic = value);
        public static TextSpanDescriptor Underline(this TextSpanDescriptor span, bool value = true) => Set(span, s => s.Underline = value);
        public static TextSpanDescriptor Strikethrough(this TextSpanDescriptor span, bool value = true) => Set(span, s => s.Strikethrough = value);

        private static TextSpanDescriptor Set(TextSpanDescriptor span, Action<TextStyle> change)
        {
            change(span.Span.Style);
            return span;
        }
    }

    public static class TextStyleExtensions
    {
        public static TextStyle FontFamily(this TextStyle style, string family) => With(style, s => s.FontFamily = family);
        public static TextStyle WrapAnywhere(this TextStyle style, bool value = true) => With(style, s => s.WrapAnywhere = value);

        /// <summary>The style whose font family is used where this one's is not installed.</summary>
        public static TextStyle Fallback(this TextStyle style, Func<TextStyle, TextStyle> handler) =>
            With(style, s => s.Fallback = handler(new TextStyle()));

        private static TextStyle With(TextStyle style, Action<TextStyle> change)
        {
            TextStyle copy = (style ?? new TextStyle()).Clone();
            change(copy);
            return copy;
        }
    }

    public static class ElementExtensions
    {
        private static ContainerElement Slot(IContainer container) =>
            container as ContainerElement ?? throw new ArgumentException("Not a container of this document", nameof(container));

        private static T Put<T>(IContainer container, T element) where T : Element
        {
            Slot(container).Child = element;
            return element;
        }

        public static void Element(this IContainer container, Action<IContainer> handler)
        {
            var slot = Put(container, new ContainerElement());
            handler(slot);
        }

        public static IContainer PaddingLeft(this IContainer container, float value) => Put(container, new PaddingElement { Left = value });
        public static IContainer PaddingTop(this IContainer container, float value) => Put(container, new PaddingElement { Top = value });
        public static IContainer PaddingRight(this IContainer container, float value) => Put(container, new PaddingElement { Right = value });
        public static IContainer PaddingBottom(this IContainer container, float value) => Put(container, new PaddingElement { Bottom = value });
        public static IContainer PaddingHorizontal(this IContainer container, float value) => Put(container, new PaddingElement { Left = value, Right = value });

        private static IContainer Align(IContainer container, HorizontalAlignment? horizontal, VerticalAlignment? vertical)
        {
            // Alignments called one after the other make one element aligned on both axes.
            if (container is AlignmentElement alignment && !alignment.HasChild)
            {
                alignment.Horizontal = horizontal ?? alignment.Horizontal;
                alignment.Vertical = vertical ?? alignment.Vertical;
                return alignment;
            }
            return Put(container, new AlignmentElement { Horizontal = horizontal, Vertical = vertical });
        }

        public static IContainer AlignLeft(this IContainer container) => Align(container, HorizontalAlignment.Left, null);
        public static IContainer AlignCenter(this IContainer container) => Align(container, HorizontalAlignment.Center, null);
        public static IContainer AlignRight(this IContainer container) => Align(container, HorizontalAlignment.Right, null);
        public static IContainer AlignTop(this IContainer container) => Align(container, null, VerticalAlignment.Top);
        public static IContainer AlignMiddle(this IContainer container) => Align(container, null, VerticalAlignment.Middle);
        public static IContainer AlignBottom(this IContainer container) => Align(container, null, VerticalAlignment.Bottom);

        public static IContainer TranslateY(this IContainer container, float value) => Put(container, new TranslateElement { Y = value });

        public static IContainer Height(this IContainer container, float value) => Put(container, new HeightElement { Height = value });

        public static IContainer Background(this IContainer container, string color) =>
            Put(container, new BackgroundElement { Color = TextElement.ParseColor(color, XColors.Transparent) });

        private static IContainer Border(IContainer container, Action<BorderElement> change)
        {
            // Border calls one after the other set the sides and colour of one border.
            BorderElement border = container is BorderElement existing && !existing.HasChild ? existing : Put(container, new BorderElement());
            change(border);
            return border;
        }

        public static IContainer Border(this IContainer container, float width) =>
            Border(container, b => b.Left = b.Top = b.Right = b.Bottom = width);
        public static IContainer BorderLeft(this IContainer container, float width) => Border(container, b => b.Left = width);
        public static IContainer BorderTop(this IContainer container, float width) => Border(container, b => b.Top = width);
        public static IContainer BorderRight(this IContainer container, float width) => Border(container, b => b.Right = width);
        public static IContainer BorderBottom(this IContainer container, float width) => Border(container, b => b.Bottom = width);
        public static IContainer BorderColor(this IContainer container, string color) =>
            Border(container, b => b.Color = TextElement.ParseColor(color, XColors.Black));

        public static IContainer Hyperlink(this IContainer container, string url) => Put(container, new HyperlinkElement { Url = url });

        public static IContainer SectionLink(this IContainer container, string sectionName) => Put(container, new SectionLinkElement { SectionName = sectionName });

        public static IContainer Section(this IContainer container, string sectionName) => Put(container, new SectionElement { SectionName = sectionName });

        public static void PageBreak(this IContainer container) => Put(container, new PageBreakElement());

        public static void Image(this IContainer container, string filePath, ImageScaling scaling = ImageScaling.FitArea) =>
            Put(container, new ImageElement(() => File.ReadAllBytes(filePath)));

        public static void Image(this IContainer container, Stream stream, ImageScaling scaling = ImageScaling.FitArea)
        {
            // Read now: the stream may be reused or closed before the document is drawn.
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            byte[] data = copy.ToArray();
            Put(container, new ImageElement(() => data));
        }

        public static void Canvas(this IContainer container, DrawOnCanvas handler) => Put(container, new CanvasElement(handler));

        public static TextSpanDescriptor Text(this IContainer container, string text)
        {
            var descriptor = new TextDescriptor();
            TextSpanDescriptor span = descriptor.Span(text);
            Put(container, descriptor.Text);
            return span;
        }

        public static void Text(this IContainer container, Action<TextDescriptor> content)
        {
            var descriptor = new TextDescriptor();
            content(descriptor);
            Put(container, descriptor.Text);
        }

        public static void Column(this IContainer container, Action<ColumnDescriptor> handler)
        {
            var descriptor = new ColumnDescriptor();
            handler(descriptor);
            Put(container, descriptor.Column);
        }

        public static void Row(this IContainer container, Action<RowDescriptor> handler)
        {
            var descriptor = new RowDescriptor();
            handler(descriptor);
            Put(container, descriptor.Row);
        }

        public static void Decoration(this IContainer container, Action<DecorationDescriptor> handler)
        {
            var descriptor = new DecorationDescriptor();
            handler(descriptor);
            Put(container, descriptor.Decoration);
        }

        public static void Table(this IContainer container, Action<TableDescriptor> handler)
        {
            var descriptor = new TableDescriptor();
            handler(descriptor);
            Put(container, descriptor.Table);
        }
    }
}
