// Stand-in for the QuestPDF package (not served here): the document contract (IDocument,
// IDocumentContainer, IContainer), sizes, alignments, image scaling, text styles and metadata that
// the callers use. Documents are laid out by this stand-in and drawn with PDFsharp.
using System;
using SkiaSharp;

namespace QuestPDF
{
    public static class Settings
    {
        /// <summary>
        /// Most pages a document may take before layout is given up as endless (content that never
        /// finishes).
        /// </summary>
        public static int DocumentLayoutExceptionThreshold { get; set; } = 250;

        /// <summary>
        /// Whether missing glyphs must be reported. This stand-in does not inspect glyphs: a span
        /// whose font family is not installed takes the first installed family of its fallback
        /// chain instead.
        /// </summary>
        public static bool CheckIfAllTextGlyphsAreAvailable { get; set; } = true;
    }
}

namespace QuestPDF.Infrastructure
{
    public interface IDocument
    {
        QuestPDF.Drawing.DocumentMetadata GetMetadata();
        void Compose(IDocumentContainer container);
    }

    public interface IDocumentContainer
    {
    }

    /// <summary>A place in the layout that takes one element.</summary>
    public interface IContainer
    {
    }

    public struct Size
    {
        public Size(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }
    }

    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
    }

    public enum VerticalAlignment
    {
        Top,
        Middle,
        Bottom,
    }

    public enum ImageScaling
    {
        /// <summary>As large as fits in the available width and height, keeping the aspect ratio.</summary>
        FitArea,
    }

    /// <summary>Draws on a Skia canvas of the element's size.</summary>
    public delegate void DrawOnCanvas(SKCanvas canvas, Size availableSpace);

    /// <summary>
    /// A text style; unset values come from the style it is applied over (the page's default).
    /// </summary>
    public class TextStyle
    {
        internal string FontFamily { get; set; }
        internal float? FontSize { get; set; }
        internal string Color { get; set; }
        internal bool? Bold { get; set; }
        internal bool? Italic { get; set; }
        internal bool? Underline { get; set; }
        internal bool? Strikethrough { get; set; }
        internal bool? WrapAnywhere { get; set; }
        internal TextStyle Fallback { get; set; }

        public static TextStyle Default => new TextStyle();

        internal TextStyle Clone() => (TextStyle)MemberwiseClone();

        /// <summary>This style's values where set, else the parent's.</summary>
        internal TextStyle Over(TextStyle parent)
        {
            if (parent == null)
                return Clone();
            return new TextStyle
            {
                FontFamily = FontFamily ?? parent.FontFamily,
                FontSize = FontSize ?? parent.FontSize,
                Color = Color ?? parent.Color,
                Bold = Bold ?? parent.Bold,
                Italic = Italic ?? parent.Italic,
                Underline = Underline ?? parent.Underline,
                Strikethrough = Strikethrough ?? parent.Strikethrough,
                WrapAnywhere = WrapAnywhere ?? parent.WrapAnywhere,
                Fallback = Fallback ?? parent.Fallback,
            };
        }
    }
}

namespace QuestPDF.Drawing
{
    /// <summary>Document information written into the PDF.</summary>
    public class DocumentMetadata
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Creator { get; set; }

        public static DocumentMetadata Default => new DocumentMetadata();
    }

    /// <summary>The content can not be laid out (it never fits, or never ends).</summary>
    public class DocumentLayoutException : Exception
    {
        public DocumentLayoutException(string message) : base(message)
        {
        }
    }
}

namespace QuestPDF.Helpers
{
    public class PageSize
    {
        public PageSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }
    }

    /// <summary>Page sizes in points (1/72 inch).</summary>
    public static class PageSizes
    {
        /// <summary>210 x 297 mm.</summary>
        public static PageSize A4 => new PageSize(595.4f, 842f);
    }
}

namespace QuestPDF.Elements.Table
{
    /// <summary>A table cell, placed by row, column and column span.</summary>
    public interface ITableCellContainer : QuestPDF.Infrastructure.IContainer
    {
    }
}
