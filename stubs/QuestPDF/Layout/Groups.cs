// Stand-in for the QuestPDF package (not served here): elements with several children — rows
// (side by side: auto-sized and relative items), columns (stacked, split over pages between items),
// decorations (a part repeated at the top of every page of the content) and tables.
using System;
using System.Collections.Generic;
using System.Linq;
using QuestPDF.Infrastructure;

namespace QuestPDF.Layout
{
    internal sealed class RowElement : Element
    {
        public readonly List<(ContainerElement Item, bool Auto, float Size)> Items = new List<(ContainerElement, bool, float)>();

        private float[] Widths(LayoutContext context, Size available)
        {
            var widths = new float[Items.Count];
            float used = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                if (!Items[i].Auto)
                    continue;
                SpacePlan plan = Items[i].Item.Measure(context, new Size(float.PositiveInfinity, available.Height));
                widths[i] = plan.Kind == SpaceKind.Wrap ? 0 : plan.Width;
                used += widths[i];
            }
            float relativeTotal = Items.Where(i => !i.Auto).Sum(i => i.Size);
            float left = Math.Max(0, available.Width - used);
            for (int i = 0; i < Items.Count; i++)
            {
                if (!Items[i].Auto)
                    widths[i] = relativeTotal > 0 ? left * Items[i].Size / relativeTotal : 0;
            }
            return widths;
        }

        public override SpacePlan Measure(LayoutContext context, Size available)
        {
            float[] widths = Widths(context, available);
            float height = 0;
            bool partial = false;
            for (int i = 0; i < Items.Count; i++)
            {
                SpacePlan plan = Items[i].Item.Measure(context, new Size(widths[i], available.Height));
                if (plan.Kind == SpaceKind.Wrap)
                    return SpacePlan.Wrap();
                partial |= plan.Kind == SpaceKind.Partial;
                height = Math.Max(height, plan.Height);
            }
            float width = widths.Sum();
            return partial ? SpacePlan.Partial(width, height) : SpacePlan.Full(width, height);
        }

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            float[] widths = Widths(context, available);
            float offset = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].Item.Draw(context, x + offset, y, new Size(widths[i], available.Height));
                offset += widths[i];
            }
        }

        public override void ResetState()
        {
            foreach (var item in Items)
                item.Item.ResetState();
        }
    }

    internal sealed class ColumnElement : Element
    {
        public readonly List<ContainerElement> Items = new List<ContainerElement>();
        public float Spacing;
        private int _current;

        /// <summary>The items that fit from the current one on: (index, plan) until one does not fit wholly.</summary>
        private List<(int Index, SpacePlan Plan)> Plan(LayoutContext context, Size available, out float height)
        {
            var placed = new List<(int, SpacePlan)>();
            height = 0;
            for (int i = _current; i < Items.Count; i++)
            {
                float top = placed.Count == 0 ? 0 : height + Spacing;
                SpacePlan plan = Items[i].Measure(context, new Size(available.Width, available.Height - top));
                if (plan.Kind == SpaceKind.Wrap)
                    break;
                placed.Add((i, plan));
                height = top + plan.Height;
                if (plan.Kind == SpaceKind.Partial)
                    break;
            }
            return placed;
        }

        public override SpacePlan Measure(LayoutContext context, Size available)
        {
            if (_current >= Items.Count)
                return SpacePlan.Full(0, 0);
            List<(int Index, SpacePlan Plan)> placed = Plan(context, available, out float height);
            if (placed.Count == 0)
                return SpacePlan.Wrap();
            float width = placed.Max(p => p.Plan.Width);
            bool complete = placed[placed.Count - 1].Index == Items.Count - 1 && placed[placed.Count - 1].Plan.Kind == SpaceKind.Full;
            return complete ? SpacePlan.Full(width, height) : SpacePlan.Partial(width, height);
        }

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            List<(int Index, SpacePlan Plan)> placed = Plan(context, available, out _);
            float top = 0;
            foreach ((int index, SpacePlan plan) in placed)
            {
                Items[index].Draw(context, x, y + top, new Size(available.Width, plan.Height));
                top += plan.Height + Spacing;
                if (plan.Kind == SpaceKind.Full)
                    _current = index + 1;
            }
        }

        public override void ResetState()
        {
            _current = 0;
            foreach (ContainerElement item in Items)
                item.ResetState();
        }
    }

    /// <summary>Before is drawn above the content on every page the content takes.</summary>
    internal sealed class DecorationElement : Element
    {
        public readonly ContainerElement Before = new ContainerElement();
        public readonly ContainerElement Content = new ContainerElement();

        public override SpacePlan Measure(LayoutContext context, Size available)
        {
            Before.ResetState();
            SpacePlan before = Before.Measure(context, available);
            if (before.Kind != SpaceKind.Full)
                return SpacePlan.Wrap();
            SpacePlan content = Content.Measure(context, new Size(available.Width, available.Height - before.Height));
            if (content.Kind == SpaceKind.Wrap)
                return content;
            return new SpacePlan(content.Kind, Math.Max(before.Width, content.Width), before.Height + content.Height);
        }

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            Before.ResetState();
            SpacePlan before = Before.Measure(context, available);
            Before.Draw(context, x, y, new Size(available.Width, before.Height));
            Content.Draw(context, x, y + before.Height, new Size(available.Width, available.Height - before.Height));
        }

        public override void ResetState()
        {
            Before.ResetState();
            Content.ResetState();
        }
    }
}
