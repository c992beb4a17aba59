// Stand-in for the QuestPDF package (not served here): tables. Columns are constant (points) or
// relative (shares of the width left). Cells sit at a row and column (a cell given only a row
// takes the next free columns of it) and may span columns. Rows go down the page; a row that does
// not fit moves to the next page, and a row too tall for a page is split there.
using System;
using System.Collections.Generic;
using System.Linq;
using QuestPDF.Elements.Table;
using QuestPDF.Infrastructure;

namespace QuestPDF.Layout
{
    internal sealed class TableCellElement : ContainerElement, ITableCellContainer
    {
        public uint Row;
        public uint Column;
        public uint ColumnSpan = 1;
        public bool Done;
    }

    internal sealed class TableElement : Element
    {
        public readonly List<(bool Relative, float Size)> Columns = new List<(bool, float)>();
        public readonly List<TableCellElement> Cells = new List<TableCellElement>();

        private List<List<TableCellElement>> _rows;
        private int _currentRow;

        /// <summary>Gives every cell its column (and a row, where none was set), then groups cells by row.</summary>
        private List<List<TableCellElement>> Rows
        {
            get
            {
                if (_rows != null)
                    return _rows;
                int columnCount = Math.Max(1, Columns.Count);
                var taken = new Dictionary<uint, HashSet<uint>>();
                HashSet<uint> TakenIn(uint row) => taken.TryGetValue(row, out var set) ? set : taken[row] = new HashSet<uint>();
                bool Free(uint row, uint column, uint span) =>
                    column + span - 1 <= columnCount && Enumerable.Range((int)column, (int)span).All(c => !TakenIn(row).Contains((uint)c));

                foreach (TableCellElement cell in Cells)
                {
                    uint span = Math.Max(1, Math.Min(cell.ColumnSpan, (uint)columnCount));
                    cell.ColumnSpan = span;
                    if (cell.Row == 0)
                    {
                        uint row = 1;
                        while (!Enumerable.Range(1, columnCount).Any(c => Free(row, (uint)c, span)))
                            row++;
                        cell.Row = row;
                    }
                    if (cell.Column == 0)
                    {
                        uint column = 1;
                        while (column <= columnCount && !Free(cell.Row, column, span))
                            column++;
                        cell.Column = Math.Min(column, (uint)columnCount);
                    }
                    for (uint c = cell.Column; c < cell.Column + span; c++)
                        TakenIn(cell.Row).Add(c);
                }
                _rows = Cells.GroupBy(c => c.Row).OrderBy(g => g.Key).Select(g => g.ToList()).ToList();
                return _rows;
            }
        }

        private float[] ColumnOffsets(float width)
        {
            float constant = Columns.Where(c => !c.Relative).Sum(c => c.Size);
            float relative = Columns.Where(c => c.Relative).Sum(c => c.Size);
            float left = Math.Max(0, width - constant);
            var offsets = new float[Columns.Count + 1];
            for (int i = 0; i < Columns.Count; i++)
            {
                float w = Columns[i].Relative ? (relative > 0 ? left * Columns[i].Size / relative : 0) : Columns[i].Size;
                offsets[i + 1] = offsets[i] + w;
            }
            return offsets;
        }

        private static float CellWidth(float[] offsets, TableCellElement cell)
        {
            int start = (int)cell.Column - 1;
            int end = Math.Min(offsets.Length - 1, start + (int)cell.ColumnSpan);
            return start < 0 || start >= offsets.Length - 1 ? 0 : offsets[end] - offsets[start];
        }

        /// <summary>
        /// Heights of the rows that fit from the current one on; the last may be a part row
        /// (partial) that takes the rest of the space.
        /// </summary>
        private List<(int Row, float Height, bool Partial)> Plan(LayoutContext context, Size available, float[] offsets)
        {
            var plan = new List<(int, float, bool)>();
            float used = 0;
            for (int r = _currentRow; r < Rows.Count; r++)
            {
                float left = available.Height - used;
                float height = 0;
                bool partial = false, wrap = false;
                foreach (TableCellElement cell in Rows[r].Where(c => !c.Done))
                {
                    SpacePlan cellPlan = cell.Measure(context, new Size(CellWidth(offsets, cell), left));
                    if (cellPlan.Kind == SpaceKind.Wrap)
                        wrap = true;
                    partial |= cellPlan.Kind == SpaceKind.Partial;
                    height = Math.Max(height, cellPlan.Height);
                }
                if (wrap)
                {
                    // A row starting the page that still does not fit is split where the page ends.
                    if (plan.Count == 0 && left > 0 && Rows[r].Any(c => !c.Done && c.Measure(context, new Size(CellWidth(offsets, c), left)).Kind != SpaceKind.Wrap))
                        plan.Add((r, left, true));
                    break;
                }
                if (partial)
                {
                    plan.Add((r, left, true));
                    break;
                }
                plan.Add((r, height, false));
                used += height;
            }
            return plan;
        }

        public override SpacePlan Measure(LayoutContext context, Size available)
        {
            if (_currentRow >= Rows.Count)
                return SpacePlan.Full(0, 0);
            float[] offsets = ColumnOffsets(available.Width);
            var plan = Plan(context, available, offsets);
            if (plan.Count == 0)
                return SpacePlan.Wrap();
            float height = plan.Sum(p => p.Height);
            bool complete = !plan[plan.Count - 1].Partial && plan[plan.Count - 1].Row == Rows.Count - 1;
            return complete ? SpacePlan.Full(available.Width, height) : SpacePlan.Partial(available.Width, height);
        }

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            float[] offsets = ColumnOffsets(available.Width);
            float top = 0;
            foreach ((int row, float height, bool partial) in Plan(context, available, offsets))
            {
                foreach (TableCellElement cell in Rows[row].Where(c => !c.Done))
                {
                    var size = new Size(CellWidth(offsets, cell), height);
                    bool whole = cell.Measure(context, size).Kind == SpaceKind.Full;
                    cell.Draw(context, x + offsets[cell.Column - 1], y + top, size);
                    if (whole)
                        cell.Done = true;
                }
                top += height;
                if (!partial)
                    _currentRow = row + 1;
            }
        }

        public override void ResetState()
        {
            _currentRow = 0;
            foreach (TableCellElement cell in Cells)
            {
                cell.Done = false;
                cell.ResetState();
            }
        }
    }
}
