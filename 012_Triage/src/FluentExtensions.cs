using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using Document = Fennetor.Triage.Reports.Pdf.Document;
using Color = System.Drawing.Color;

/// <summary>
/// Extension helpers that apply optional layout and text styling to QuestPDF containers; a null
/// spec leaves the container unchanged.
/// </summary>
internal static class FluentExtensions {

    /// <summary>
    /// Bounds are read as insets: X is left, Y is top, Width is right and Height is bottom padding.
    /// A zero side adds no padding call.
    /// </summary>
    public static IContainer ApplyPadding(this IContainer A_0, Bounds A_1) {
        if (A_1 != null) {
            if (A_1.X != 0) {
                A_0 = A_0.PaddingLeft((float)A_1.X);
            }
            if (A_1.Y != 0) {
                A_0 = A_0.PaddingTop((float)A_1.Y);
            }
            if (A_1.Width != 0) {
                A_0 = A_0.PaddingRight((float)A_1.Width);
            }
            if (A_1.Height != 0) {
                A_0 = A_0.PaddingBottom((float)A_1.Height);
            }
        }
        return A_0;
    }
    
    public static IContainer ApplyBorder(this IContainer A_0, BorderSpec A_1) {
        if (A_1 == null) {
            return A_0;
        }
        // AllItems is tested by equality first, so it gives one uniform border; any other mix of
        // flags is applied side by side.
        ExportKind b = A_1.Sides;
        if (b != ExportKind.None) {
            if (b == ExportKind.AllItems) {
                A_0 = A_0.Border(A_1.Width);
            } else {
                // The flags map to sides as Images to left, Pages to top, Events to right and Tags
                // to bottom.
                if (b.HasFlag(ExportKind.Images)) {
                    A_0 = A_0.BorderLeft(A_1.Width);
                }
                if (b.HasFlag(ExportKind.Pages)) {
                    A_0 = A_0.BorderTop(A_1.Width);
                }
                if (b.HasFlag(ExportKind.Events)) {
                    A_0 = A_0.BorderRight(A_1.Width);
                }
                if (b.HasFlag(ExportKind.Tags)) {
                    A_0 = A_0.BorderBottom(A_1.Width);
                }
            }
        }
        // The colour is applied even when Sides is None, so only the colour call is made.
        return A_0.BorderColor(A_1.Color.ToHexString());
    }
    
    public static IContainer ApplyAlignment(this IContainer A_0, TableCell A_1) {
        var element = A_1.Alignment;
        
        if (element == null)
            return A_0;
        
        // A null result from the alignment falls back to the unchanged container.
        return element.ApplyAlignment(A_0) ?? A_0;
    }
    
    public static IContainer ApplyPlacement(this IContainer A_0, Document A_1) {
        IContainer result = A_1.Annotations?.ApplyAlignment(A_0);
        if (result == null) {
            result = A_0;
        }
        return result;
    }
    
    public static TextSpanDescriptor ResolveSpan(this TextDescriptor A_0, string A_1, LineStyle A_2) {
        TextSpanDescriptor result;
        // The exact token "$p" becomes the current page number, styled the same way as ordinary
        // text.
        if (A_1 == "$p") {
            result = A_0.CurrentPageNumber().ApplySpanStyle(A_2);
        } else {
            result = A_0.Span(A_1).ApplySpanStyle(A_2);
        }
        return result;
    }
    
    public static TextSpanDescriptor ApplyText(this IContainer A_0, Document A_1) { 
        return A_0.ApplyPlacement(A_1).AddText(A_1.Title, A_1.Info);
    }
    
    public static TextSpanDescriptor AddText(this IContainer A_0, string A_1, LineStyle A_2) {
        TextSpanBuilder textSpanBuilder = new TextSpanBuilder();
        textSpanBuilder.Content = A_1;
        textSpanBuilder.Style = A_2;
        // Result is filled in only when QuestPDF invokes the Text callback, so the return value
        // depends on that callback having run.
        textSpanBuilder.Result = null;
        A_0.Text(new Action<TextDescriptor>(textSpanBuilder.Apply));
        return textSpanBuilder.Result;
    }
    
    public static TextSpanDescriptor ApplySpanStyle(this TextSpanDescriptor A_0, LineStyle A_1) {
        if (A_1 != null) {
            var cap = A_1.Cap;
            if (cap != null) {
                A_0 = A_0.FontFamily(cap.Text);
            }
            // Size and colour are always set once a style is given; Thickness is the font size.
            A_0 = A_0.FontSize(A_1.Thickness).FontColor(A_1.Tint.ToHexString());
            if (A_1.Pattern.HasFlag(ExportFlags.Images)) {
                A_0 = A_0.Bold();
            }
            if (A_1.Pattern.HasFlag(ExportFlags.Pages)) {
                A_0 = A_0.Italic(true);
            }
            // Underline is on if either the Events flag or Visible is set; strike-through likewise
            // follows Tags or Enabled.
            if (A_1.Pattern.HasFlag(ExportFlags.Events) || A_1.Visible) {
                A_0 = A_0.Underline(true);
            }
            if (A_1.Pattern.HasFlag(ExportFlags.Tags) || A_1.Enabled) {
                A_0 = A_0.Strikethrough(true);
            }
        }
        return A_0;
    }
    
    public static string ToHexString(this Color A_0) {
        // Alpha is dropped; for example R=255, G=128, B=0 gives "#FF8000".
        return $"#{A_0.R:X2}{A_0.G:X2}{A_0.B:X2}";
    }
    
    public static IContainer ApplyLayoutDefaults(this IContainer A_0, SheetCell A_1) {
        return A_0;
    }

    /// <summary>
    /// Holds the span arguments for the Text callback and carries the created span back to AddText.
    /// </summary>
    private sealed class TextSpanBuilder {
        public TextSpanDescriptor Result;
        public string Content;
        public LineStyle Style;

        internal void Apply(TextDescriptor A_0) {
            Result = FluentExtensions.ResolveSpan(A_0, Content, Style);
        }
    }
}

internal class ElementCollection : IEnumerable<DocumentPage> {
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
    /// <param name="A_0">Border side.</param>
    /// <param name="A_1">Border width.</param>
    /// <param name="A_2">Border color.</param>
    public BorderSpec(ExportKind A_0, float A_1, Color A_2) {
        Sides = A_0;
        Width = A_1;
        Color = A_2;
    }
}

internal class TextCollection : IEnumerable<TableCell> {
    public TableCell Add() {
        var element = new TableCell();
        items.Add(element);
        return element;
    }

    /// <summary>
    /// Adds a new cell to the collection, then sets its text and style on it.
    /// </summary>
    public TableCell Add(string A_0, LineStyle A_1) {
        TableCell tableCell = Add();
        tableCell.Text = A_0;
        tableCell.Style = A_1;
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
