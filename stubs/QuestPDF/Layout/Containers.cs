// Stand-in for the QuestPDF package (not served here): single-child layout elements — padding,
// alignment, translation, fixed height, background, border, links, sections and page breaks.
using System;
using PdfSharp.Drawing;
using QuestPDF.Infrastructure;

namespace QuestPDF.Layout
{
    internal sealed class PaddingElement : ContainerElement
    {
        public float Left, Top, Right, Bottom;

        private Size Inner(Size available) => new Size(available.Width - Left - Right, available.Height - Top - Bottom);

        public override SpacePlan Measure(LayoutContext context, Size available)
        {
            Size inner = Inner(available);
            if (!Fits(inner))
                return SpacePlan.Wrap();
            SpacePlan plan = Child.Measure(context, inner);
            if (plan.Kind == SpaceKind.Wrap)
                return plan;
            return new SpacePlan(plan.Kind, plan.Width + Left + Right, plan.Height + Top + Bottom);
        }

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            Child.Draw(context, x + Left, y + Top, Inner(available));
        }
    }

    internal sealed class AlignmentElement : ContainerElement
    {
        public HorizontalAlignment? Horizontal;
        public VerticalAlignment? Vertical;

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            SpacePlan plan = Child.Measure(context, available);
            if (plan.Kind == SpaceKind.Wrap)
                return;
            float dx = Horizontal == HorizontalAlignment.Center ? (available.Width - plan.Width) / 2
                : Horizontal == HorizontalAlignment.Right ? available.Width - plan.Width : 0;
            float dy = Vertical == VerticalAlignment.Middle ? (available.Height - plan.Height) / 2
                : Vertical == VerticalAlignment.Bottom ? available.Height - plan.Height : 0;
            Child.Draw(context, x + Math.Max(0, dx), y + Math.Max(0, dy), new Size(plan.Width, plan.Height));
        }
    }

    internal sealed class TranslateElement : ContainerElement
    {
        public float Y;

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            Child.Draw(context, x, y + Y, available);
        }
    }

    /// <summary>Exactly Height high; the child gets that height.</summary>
    internal sealed class HeightElement : ContainerElement
    {
        public float Height;

        public override SpacePlan Measure(LayoutContext context, Size available)
        {
            if (available.Height + Epsilon < Height)
                return SpacePlan.Wrap();
            SpacePlan plan = Child.Measure(context, new Size(available.Width, Height));
            if (plan.Kind == SpaceKind.Wrap)
                return plan;
            return new SpacePlan(plan.Kind, plan.Width, Height);
        }

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            Child.Draw(context, x, y, new Size(available.Width, Height));
        }
    }

    internal sealed class BackgroundElement : ContainerElement
    {
        public XColor Color;

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            if (!context.DryRun && Color.A > 0)
                context.Graphics.DrawRectangle(new XSolidBrush(Color), x, y, available.Width, available.Height);
            Child.Draw(context, x, y, available);
        }
    }

    /// <summary>Lines along the sides of the space it is drawn in; takes no space itself.</summary>
    internal sealed class BorderElement : ContainerElement
    {
        public float Left, Top, Right, Bottom;
        public XColor Color = XColors.Black;

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            Child.Draw(context, x, y, available);
            if (context.DryRun)
                return;
            XGraphics g = context.Graphics;
            float right = x + available.Width, bottom = y + available.Height;
            if (Left > 0)
                g.DrawRectangle(new XSolidBrush(Color), x - Left / 2, y - Top / 2, Left, available.Height + (Top + Bottom) / 2);
            if (Right > 0)
                g.DrawRectangle(new XSolidBrush(Color), right - Right / 2, y - Top / 2, Right, available.Height + (Top + Bottom) / 2);
            if (Top > 0)
                g.DrawRectangle(new XSolidBrush(Color), x - Left / 2, y - Top / 2, available.Width + (Left + Right) / 2, Top);
            if (Bottom > 0)
                g.DrawRectangle(new XSolidBrush(Color), x - Left / 2, bottom - Bottom / 2, available.Width + (Left + Right) / 2, Bottom);
        }
    }

    /// <summary>The drawn area opens a web address.</summary>
    internal sealed class HyperlinkElement : ContainerElement
    {
        public string Url;

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            SpacePlan plan = Child.Measure(context, available);
            Child.Draw(context, x, y, available);
            if (!context.DryRun && plan.Kind != SpaceKind.Wrap && !string.IsNullOrEmpty(Url))
                context.Page.AddWebLink(context.ToPdfRectangle(x, y, plan.Width, plan.Height), Url);
        }
    }

    /// <summary>The drawn area jumps to the page where the named section begins.</summary>
    internal sealed class SectionLinkElement : ContainerElement
    {
        public string SectionName;

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            SpacePlan plan = Child.Measure(context, available);
            Child.Draw(context, x, y, available);
            if (context.DryRun || plan.Kind == SpaceKind.Wrap)
                return;
            int? page = context.FindSectionPage(SectionName);
            if (page != null)
                context.Page.AddDocumentLink(context.ToPdfRectangle(x, y, plan.Width, plan.Height), page.Value, null);
        }
    }

    /// <summary>Marks where the named section begins: the page of its first drawing.</summary>
    internal sealed class SectionElement : ContainerElement
    {
        public string SectionName;

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            if (!context.SectionPages.ContainsKey(SectionName))
                context.SectionPages[SectionName] = context.PageNumber;
            Child.Draw(context, x, y, available);
        }
    }

    /// <summary>Takes the rest of the page, so what follows starts on the next one.</summary>
    internal sealed class PageBreakElement : Element
    {
        private bool _broken;

        public override SpacePlan Measure(LayoutContext context, Size available) =>
            _broken ? SpacePlan.Full(0, 0) : SpacePlan.Partial(0, Math.Max(0, available.Height));

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            _broken = true;
        }
    }
}
