/*
 * Replaces a DataGrid header gripper's own resizing with one that clamps the column between its
 * MinWidth and MaxWidth. On drag start it records the mouse point relative to the grid, picks the
 * column to resize and its starting width, and subscribes to the thumb's preview mouse moves. Each
 * move sets the clamped width. Drag completion unsubscribes and clears the column.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Fennetor.Ui.Localization.Helpers;
using Microsoft.Xaml.Behaviors;

namespace Fennetor.Ui.Localization.Extensions
{
    /// <summary>
    ///     Prevents user from resizing column on datagrid when width is below min OR above max value
    /// </summary>
    public class PreventExtremeColumnResizingBehavior : Behavior<Thumb>
    {
        private const string _rightGripper = "PART_RightHeaderGripper";

        private Point _startMousePoint;

        private double _startWidth;
        private DataGridColumn _targetColumn;

        protected override void OnAttached()
        {
            base.OnAttached();
            // The final true makes these handlers run even when the drag events are already marked
            // handled.
            AssociatedObject.AddHandler(Thumb.DragStartedEvent, new DragStartedEventHandler(Thumb_DragStarted), true);
            AssociatedObject.AddHandler(Thumb.DragCompletedEvent, new DragCompletedEventHandler(Thumb_DragCompleted),
                true);
        }

        protected override void OnDetaching()
        {
            AssociatedObject.RemoveHandler(Thumb.DragStartedEvent,
                new DragStartedEventHandler(Thumb_DragStarted));
            AssociatedObject.RemoveHandler(Thumb.DragCompletedEvent,
                new DragCompletedEventHandler(Thumb_DragCompleted));
            base.OnDetaching();
        }

        private void Thumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            var thumb = (Thumb) sender;
            var dataGrid = thumb.FindParent<DataGrid>();
            if (dataGrid == null)
            {
                return;
            }

            _startMousePoint = Mouse.GetPosition(dataGrid);
            var header = thumb.FindParent<DataGridColumnHeader>();
            if (header == null)
            {
                return;
            }

            // The right gripper resizes its own column, and the left gripper resizes the column
            // shown just before it. On the first column there is no such column, so no move
            // handler is attached.
            if (thumb.Name == _rightGripper)
            {
                _targetColumn = header.Column;
            }
            else
            {
                var displayIndex = header.Column.DisplayIndex - 1;
                if (displayIndex < 0)
                {
                    return;
                }

                _targetColumn = dataGrid.Columns.FirstOrDefault(column => column.DisplayIndex == displayIndex);
            }

            // If no column matches the display index, the width falls back to 0, and the move
            // handler does nothing because the column is null.
            _startWidth = _targetColumn?.ActualWidth ?? 0;
            thumb.PreviewMouseMove += Thumb_PreviewMouseMove;
        }

        private void Thumb_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            var thumb = (Thumb) sender;

            if (!thumb.IsDragging || _targetColumn == null)
            {
                return;
            }

            e.Handled = true;

            var diffPoint = Mouse.GetPosition(thumb.FindParent<DataGrid>()) - _startMousePoint;
            var diffWidth = diffPoint.X;

            // Example: a start width of 100 with the mouse moved 80 left and MinWidth 50 gives
            // max(50, min(20, MaxWidth)) = 50.
            var width = Math.Max(_targetColumn.MinWidth, Math.Min(_startWidth + diffWidth, _targetColumn.MaxWidth));

            var dataGridLengthWidth = new DataGridLength(width);
            _targetColumn.SetValue(DataGridColumn.WidthProperty, dataGridLengthWidth);
        }

        private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            ((Thumb) sender).PreviewMouseMove -= Thumb_PreviewMouseMove;
            _targetColumn = null;
        }
    }
}
