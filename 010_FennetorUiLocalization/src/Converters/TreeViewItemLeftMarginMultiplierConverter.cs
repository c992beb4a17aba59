/*
 * Indents a TreeViewItem by its nesting depth. Convert takes the item, GetDepth counts its
 * TreeViewItem ancestors through repeated GetParent calls, and the count times LeftMargin becomes
 * the left edge of a Thickness. Subclasses can override LeftMargin to work out the step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Fennetor.Ui.Localization.Converters
{
    public class TreeViewItemLeftMarginMultiplierConverter : IValueConverter
    {

        /// <summary>
        /// Indent per nesting level; it is virtual so that a subclass can compute it on demand.
        /// </summary>
        public virtual double LeftMargin { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var item = value as TreeViewItem;

            var margin = new Thickness(0);
            // Any value other than a TreeViewItem gets a zero margin.
            if (item != null)
            {
                // An item two levels below a root item, with LeftMargin 19, gets a left margin of
                // 38.
                margin = new Thickness(LeftMargin * GetDepth(item), 0, 0, 0);
            }

            return margin;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Recurses once per ancestor item, so a root item returns 0 and its child returns 1; the
        /// loop body returns on its first pass, so it acts like an if.
        /// </summary>
        private static int GetDepth(TreeViewItem item)
        {
            TreeViewItem parent;
            while ((parent = GetParent(item)) != null)
            {
                return GetDepth(parent) + 1;
            }

            return 0;
        }

        /// <summary>
        /// Climbs the visual tree past container visuals until it reaches a TreeViewItem or a
        /// TreeView; reaching the TreeView or the top of the tree yields null, which ends the depth
        /// count.
        /// </summary>
        private static TreeViewItem GetParent(TreeViewItem item)
        {
            var parent = VisualTreeHelper.GetParent(item);

            while (!(parent is TreeViewItem || parent is TreeView) && parent != null)
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as TreeViewItem;
        }
    }
}
