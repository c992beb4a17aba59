// Stand-in for the QuestPDF package (not served here): the layout core. Every element measures
// itself against the space left (fits wholly, fits in part, or does not fit) and draws what fits,
// remembering where it stopped so the rest goes on the next page. Drawing goes to PDFsharp.
using System;
using System.Collections.Generic;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using QuestPDF.Infrastructure;

namespace QuestPDF.Layout
{
    internal enum SpaceKind
    {
        Wrap,
        Partial,
        Full,
    }

    internal struct SpacePlan
    {
        public SpacePlan(SpaceKind kind, float width, float height)
        {
            Kind = kind;
            Width = width;
            Height = height;
        }

        public SpaceKind Kind { get; }
        public float Width { get; }
        public float Height { get; }

        public static SpacePlan Wrap() => new SpacePlan(SpaceKind.Wrap, 0, 0);
        public static SpacePlan Partial(float width, float height) => new SpacePlan(SpaceKind.Partial, width, height);
        public static SpacePlan Full(float width, float height) => new SpacePlan(SpaceKind.Full, width, height);
    }

    /// <summary>
    /// What a layout pass knows: the page being drawn, where sections begin, the graphics to draw
    /// and measure with. The first pass (DryRun) only finds the section pages and draws nothing.
    /// </summary>
    internal sealed class LayoutContext
    {
        public LayoutContext(bool dryRun, IReadOnlyDictionary<string, int> knownSectionPages)
        {
            DryRun = dryRun;
            KnownSectionPages = knownSectionPages ?? new Dictionary<string, int>();
        }

        public bool DryRun { get; }
        public int PageNumber { get; set; }
        public XGraphics Graphics { get; set; }
        public PdfPage Page { get; set; }
        public TextStyle DefaultTextStyle { get; set; } = new TextStyle();

        /// <summary>Section name -> first page, found while laying out.</summary>
        public Dictionary<string, int> SectionPages { get; } = new Dictionary<string, int>();

        /// <summary>Section pages from the earlier pass, so links and page numbers can point forward.</summary>
        public IReadOnlyDictionary<string, int> KnownSectionPages { get; }

        public int? FindSectionPage(string name)
        {
            if (SectionPages.TryGetValue(name, out int page) || KnownSectionPages.TryGetValue(name, out page))
                return page;
            return null;
        }

        /// <summary>A rectangle given top-down on the page, in PDF (bottom-up) coordinates.</summary>
        public PdfRectangle ToPdfRectangle(float x, float y, float width, float height)
        {
            double pageHeight = Page.Height.Point;
            return new PdfRectangle(new XRect(x, pageHeight - y - height, width, height));
        }
    }

    internal abstract class Element
    {
        public abstract SpacePlan Measure(LayoutContext context, Size available);

        /// <summary>Draws what fits in available at (x, y) and moves past what was drawn.</summary>
        public abstract void Draw(LayoutContext context, float x, float y, Size available);

        /// <summary>Starts over (for content repeated on every page, such as headers).</summary>
        public virtual void ResetState()
        {
        }

        internal static bool Fits(Size available) => available.Width >= -Epsilon && available.Height >= -Epsilon;

        internal const float Epsilon = 0.001f;
    }

    internal sealed class EmptyElement : Element
    {
        public static readonly EmptyElement Instance = new EmptyElement();

        public override SpacePlan Measure(LayoutContext context, Size available) => SpacePlan.Full(0, 0);

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
        }
    }

    /// <summary>A place for one child element; the fluent calls fill it.</summary>
    internal class ContainerElement : Element, IContainer
    {
        private Element _child = EmptyElement.Instance;
        private bool _hasChild;

        public Element Child
        {
            get => _child;
            set
            {
                if (_hasChild)
                    throw new InvalidOperationException("This container already holds an element; each container takes one.");
                _child = value ?? EmptyElement.Instance;
                _hasChild = true;
            }
        }

        public bool HasChild => _hasChild;

        public override SpacePlan Measure(LayoutContext context, Size available) => Child.Measure(context, available);

        public override void Draw(LayoutContext context, float x, float y, Size available) => Child.Draw(context, x, y, available);

        public override void ResetState() => Child.ResetState();
    }
}
