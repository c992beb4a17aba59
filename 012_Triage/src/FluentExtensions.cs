/*
 * Extension methods turn the report model's padding bounds, border specs, alignment and line
 * styles into QuestPDF container and text-span calls, and small list-backed classes hold pages,
 * cells and border settings. Each container method takes a container and returns the wrapped one,
 * so callers can chain them. Null or zero inputs leave the container as it was. Text goes through
 * AddText, which passes a helper's Apply method to container.Text so that the span created inside
 * that callback can be returned for further styling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using Document = Fennetor.Triage.Reports.Pdf.Document;
using Color = System.Drawing.Color;

internal static class FluentExtensions {

    /// <summary>
    /// The Bounds fields stand for the four sides: X is left, Y top, Width right and Height bottom.
    /// A zero side adds no padding wrapper, and a null padding returns the container unchanged. For
    /// example, X=4 and Height=2 give PaddingLeft(4) followed by PaddingBottom(2).
    /// </summary>
    public static IContainer ApplyPadding(this IContainer container, Bounds padding) {
        if (padding != null) {
            if (padding.X != 0) {
                container = container.PaddingLeft((float)padding.X);
            }
            if (padding.Y != 0) {
                container = container.PaddingTop((float)padding.Y);
            }
            if (padding.Width != 0) {
                container = container.PaddingRight((float)padding.Width);
            }
            if (padding.Height != 0) {
                container = container.PaddingBottom((float)padding.Height);
            }
        }
        return container;
    }
    
    /// <summary>
    /// The Sides flags choose the edges. AllItems draws all four with a single Border call.
    /// Otherwise Images draws the left edge, Pages the top, Events the right and Tags the bottom,
    /// each using the same Width.
    /// </summary>
    public static IContainer ApplyBorder(this IContainer container, BorderSpec border) {
        if (border == null) {
            return container;
        }
        ExportKind b = border.Sides;
        if (b != ExportKind.None) {
            if (b == ExportKind.AllItems) {
                container = container.Border(border.Width);
            } else {
                if (b.HasFlag(ExportKind.Images)) {
                    container = container.BorderLeft(border.Width);
                }
                if (b.HasFlag(ExportKind.Pages)) {
                    container = container.BorderTop(border.Width);
                }
                if (b.HasFlag(ExportKind.Events)) {
                    container = container.BorderRight(border.Width);
                }
                if (b.HasFlag(ExportKind.Tags)) {
                    container = container.BorderBottom(border.Width);
                }
            }
        }
        // The colour is applied whenever the border is non-null, even when Sides is None and no
        // edge was drawn.
        return container.BorderColor(border.Color.ToHexString());
    }
    
    /// <summary>
    /// The cell must be non-null. The container comes back unchanged when the cell has no Alignment
    /// or when that alignment's ApplyAlignment returns null.
    /// </summary>
    public static IContainer ApplyAlignment(this IContainer container, TableCell cell) {
        var element = cell.Alignment;
        
        if (element == null)
            return container;
        
        return element.ApplyAlignment(container) ?? container;
    }
    
    /// <summary>
    /// Uses the same fallback as ApplyAlignment: a null Annotations or a null result yields the
    /// original container.
    /// </summary>
    public static IContainer ApplyPlacement(this IContainer container, Document document) {
        IContainer result = document.Annotations?.ApplyAlignment(container);
        if (result == null) {
            result = container;
        }
        return result;
    }
    
    /// <summary>
    /// Only the exact text "$p" is rendered as the current page number instead of literal text.
    /// Both branches receive the same style.
    /// </summary>
    public static TextSpanDescriptor ResolveSpan(this TextDescriptor descriptor, string text, LineStyle style) {
        TextSpanDescriptor result;
        if (text == "$p") {
            result = descriptor.CurrentPageNumber().ApplySpanStyle(style);
        } else {
            result = descriptor.Span(text).ApplySpanStyle(style);
        }
        return result;
    }
    
    public static TextSpanDescriptor ApplyText(this IContainer container, Document document) { 
        return container.ApplyPlacement(document).AddText(document.Title, document.Info);
    }
    
    /// <summary>
    /// The returned span is whatever Apply stored while container.Text ran, and it stays null if
    /// the callback was not invoked during that call.
    /// </summary>
    public static TextSpanDescriptor AddText(this IContainer container, string text, LineStyle style) {
        TextSpanBuilder textSpanBuilder = new TextSpanBuilder();
        textSpanBuilder.Content = text;
        textSpanBuilder.Style = style;
        textSpanBuilder.Result = null;
        container.Text(new Action<TextDescriptor>(textSpanBuilder.Apply));
        return textSpanBuilder.Result;
    }
    
    /// <summary>
    /// A null style returns the span unchanged, and the font family is set only when Cap is
    /// present. Size comes from Thickness and colour from Tint. In Pattern, Images gives bold and
    /// Pages italic. Events or Visible gives underline, and Tags or Enabled gives strikethrough.
    /// </summary>
    public static TextSpanDescriptor ApplySpanStyle(this TextSpanDescriptor span, LineStyle style) {
        if (style != null) {
            var cap = style.Cap;
            if (cap != null) {
                span = span.FontFamily(cap.Text);
            }
            span = span.FontSize(style.Thickness).FontColor(style.Tint.ToHexString());
            if (style.Pattern.HasFlag(ExportFlags.Images)) {
                span = span.Bold();
            }
            if (style.Pattern.HasFlag(ExportFlags.Pages)) {
                span = span.Italic(true);
            }
            if (style.Pattern.HasFlag(ExportFlags.Events) || style.Visible) {
                span = span.Underline(true);
            }
            if (style.Pattern.HasFlag(ExportFlags.Tags) || style.Enabled) {
                span = span.Strikethrough(true);
            }
        }
        return span;
    }
    
    /// <summary>
    /// Alpha is dropped. For example, R=255, G=128, B=0 gives "#FF8000".
    /// </summary>
    public static string ToHexString(this Color color) {
        return $"#{color.R:X2}{color.G:X2}{color.B:X2}";
    }
    
    public static IContainer ApplyLayoutDefaults(this IContainer container, SheetCell cell) {
        return container;
    }

    /// <summary>
    /// Carries the text and style into the QuestPDF callback and brings the created span back out
    /// to AddText.
    /// </summary>
    private sealed class TextSpanBuilder {
        public TextSpanDescriptor Result;
        public string Content;
        public LineStyle Style;

        internal void Apply(TextDescriptor descriptor) {
            Result = FluentExtensions.ResolveSpan(descriptor, Content, Style);
        }
    }
}

internal class ElementCollection : IEnumerable<DocumentPage> {
		/// <summary>
		/// Appends a new empty page and returns it so the caller fills it in. Enumeration follows
		/// insertion order.
		/// </summary>
		public DocumentPage Add() { 
			var element = new DocumentPage();
			items.Add(element);
			return element;
		}
		
		public IEnumerator<DocumentPage> GetEnumerator() {
			return items.GetEnumerator();
		}
		
		IEnumerator IEnumerable.GetEnumerator() {
			return items.GetEnumerator();
		}

		List<DocumentPage> items = new List<DocumentPage>();
}

/// <summary>
/// ApplyBorder reads these values: Sides is a flag set of edges, and Width is the stroke width used
/// for every chosen edge.
/// </summary>
internal class BorderSpec {

    public ExportKind Sides;

    public float Width;

    /// <summary>
    /// Gets or sets the rgb.
    /// </summary>
    public Color Color;

    /// <summary>
    /// Initializes a new instance of the <see cref="BorderSpec"/> class.
    /// </summary>
    /// <param name="sides">Border side.</param>
    /// <param name="width">Border width.</param>
    /// <param name="color">Border color.</param>
    public BorderSpec(ExportKind sides, float width, Color color) {
        Sides = sides;
        Width = width;
        Color = color;
    }
}

internal class TextCollection : IEnumerable<TableCell> {
    public TableCell Add() {
        var element = new TableCell();
        items.Add(element);
        return element;
    }

    /// <summary>
    /// Builds on the parameterless Add, so the cell is already in the list before its Text and
    /// Style are set.
    /// </summary>
    public TableCell Add(string text, LineStyle style) {
        TableCell tableCell = Add();
        tableCell.Text = text;
        tableCell.Style = style;
        return tableCell;
    }

    /// <summary>
    /// Gets the number of cells in the collection.
    /// </summary>
    public int Count {
        get {
            return Enumerable.Count(items);
        }
    }

    /// <summary>
    /// Gets the enumerator that can iterate through the collection.
    /// </summary>
    public IEnumerator<TableCell> GetEnumerator() {
        return items.GetEnumerator();
    }

    /// <summary>
    /// Gets the enumerator that can iterate through the collection.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
        return items.GetEnumerator();
    }


    List<TableCell> items = new List<TableCell>();
}
