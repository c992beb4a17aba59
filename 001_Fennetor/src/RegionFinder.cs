/*
 * Groups the true cells of a boolean grid into 4-connected regions using two-pass labelling. The
 * first pass goes column by column, top to bottom, and gives each true cell its upper or left
 * neighbour's label or a fresh one. It also files meeting label pairs into equivalence groups.
 * Each group then maps to its smallest label, and a last pass gathers coordinates per resolved
 * label.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

public class RegionFinder
{
    public static List<List<Point>> FindRegions(bool[,] pixels)
    {
        LabelGrid grid = new LabelGrid();
        int rows = pixels.GetLength(0);
        int columns = pixels.GetLength(1);
        grid.Labels = new long[rows, columns];
        for (int row = 0; row < rows; row++)
        {
            for (int column = 0; column < columns; column++)
            {
                // 0 marks an unlabelled true cell and -1 a false one; real labels start at 1, so
                // they never clash with either.
                grid.Labels[row, column] = pixels[row, column] ? 0 : -1;
            }
        }

        List<List<long>> groups = new List<List<long>>();
        long lastLabel = 0L;
        for (grid.Column = 0; grid.Column < columns; grid.Column++)
        {
            // A new ScanState is made for each column, and its Row is the loop counter, so
            // ContainsLeftLabel and ContainsUpLabel read the neighbours of the cell being
            // labelled.
            ScanState state = new ScanState();
            state.Grid = grid;
            for (state.Row = 0; state.Row < rows; state.Row++)
            {
                long[,] labels = grid.Labels;
                int row = state.Row;
                int column = grid.Column;
                if (labels[row, column] == -1L)
                {
                    continue;
                }

                // Up is the previous cell in scan order; left is the same row in the previous
                // column, which is already fully labelled.
                bool noUp = row == 0 || labels[row - 1, column] == -1L;
                bool noLeft = column == 0 || labels[row, column - 1] == -1L;
                if (noUp && noLeft)
                {
                    lastLabel++;
                    labels[row, column] = lastLabel;
                    continue;
                }

                // Two different labels meet here: with up 2 and left 1, the cell takes 2 and the
                // pair is filed so that 2 later resolves to 1.
                if (!noUp && !noLeft && labels[row - 1, column] != labels[row, column - 1])
                {
                    long up = labels[row - 1, column];
                    long left = labels[row, column - 1];
                    labels[row, column] = up;
                    // The pair is filed only when this is the last row, or when the cell below or
                    // below-left is false; otherwise the loop moves on without filing it.
                    if (row != rows - 1 && labels[row + 1, column] != -1L && labels[row + 1, column - 1] != -1L)
                    {
                        continue;
                    }

                    List<long> leftGroup = groups.FirstOrDefault(state.ContainsLeftLabel);
                    List<long> upGroup = groups.FirstOrDefault(state.ContainsUpLabel);
                    // A new group is started when neither label has one, and two different groups
                    // are merged. Otherwise the missing label joins the existing group; if both
                    // share a group, the last branch appends left again as a duplicate.
                    if (leftGroup == null && upGroup == null)
                    {
                        groups.Add(new List<long>(new long[] { up, left }));
                    }
                    else if (leftGroup != null && upGroup != null && leftGroup != upGroup)
                    {
                        groups.Add(leftGroup.Concat(upGroup).ToList());
                        groups.Remove(leftGroup);
                        groups.Remove(upGroup);
                    }
                    else if (upGroup == null)
                    {
                        groups.Add(leftGroup.Concat(new List<long> { up }).ToList());
                        groups.Remove(leftGroup);
                    }
                    else
                    {
                        groups.Add(upGroup.Concat(new List<long> { left }).ToList());
                        groups.Remove(upGroup);
                    }
                    continue;
                }

                if (!noUp)
                {
                    labels[row, column] = labels[row - 1, column];
                }
                else if (!noLeft)
                {
                    labels[row, column] = labels[row, column - 1];
                }
            }
        }

        Dictionary<long, long> replacements = new Dictionary<long, long>();
        foreach (List<long> group in groups)
        {
            // Every other label in a group maps to the group's smallest, so all cells of a joined
            // region share one key; labels in no group keep their own.
            long smallest = group.Min();
            for (int i = 0; i < group.Count; i++)
            {
                if (group[i] != smallest)
                {
                    replacements[group[i]] = smallest;
                }
            }
        }

        Dictionary<long, List<Point>> regions = new Dictionary<long, List<Point>>();
        for (int column = 0; column < columns; column++)
        {
            for (int row = 0; row < rows; row++)
            {
                if (grid.Labels[row, column] == -1L)
                {
                    continue;
                }

                long label = grid.Labels[row, column];
                if (replacements.ContainsKey(label))
                {
                    label = replacements[label];
                }
                if (!regions.ContainsKey(label))
                {
                    regions.Add(label, new List<Point>());
                }
                // The Point holds the row as X and the column as Y.
                regions[label].Add(new Point(row, column));
            }
        }
        // There is one list per resolved label, and a grid with no true cells yields an empty
        // list.
        return regions.Values.ToList();
    }

    /// <summary>
    /// The scan loop advances Column here, and ScanState reads it.
    /// </summary>
    private sealed class LabelGrid
    {
        public long[,] Labels;
        public int Column;
    }

    private sealed class ScanState
    {
        public int Row;
        public LabelGrid Grid;

        /// <summary>
        /// This is called only when the left neighbour is true, so Column is at least 1.
        /// </summary>
        internal bool ContainsLeftLabel(List<long> group)
        {
            return group.Contains(Grid.Labels[Row, Grid.Column - 1]);
        }

        /// <summary>
        /// This is called only when the upper neighbour is true, so Row is at least 1.
        /// </summary>
        internal bool ContainsUpLabel(List<long> group)
        {
            return group.Contains(Grid.Labels[Row - 1, Grid.Column]);
        }
    }
}
