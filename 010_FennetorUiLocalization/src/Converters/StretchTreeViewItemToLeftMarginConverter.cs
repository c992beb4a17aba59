/*
 * Supplies the per-level indent for the depth-based tree margin converter from two application
 * resources instead of a set value, and caches the sum after the first successful read.
 */
using System.Windows;

namespace Fennetor.Ui.Localization.Converters
{
    public sealed class StretchTreeViewItemToLeftMarginConverter : TreeViewItemLeftMarginMultiplierConverter
    {
        /// <summary>
        /// Stays null until both resources are found with the expected types or a value is
        /// assigned; while it is null, each get repeats the lookup.
        /// </summary>
        private double? _leftMargin;

        public override double LeftMargin
        {
            get
            {
                if (_leftMargin == null)
                {
                    try
                    {
                        object sideSize = Application.Current.FindResource("ICaseTreeNodeSquareItemsSide");
                        object margin = Application.Current.FindResource("ICaseTreeNodeSquareItemsMargin");
                        if (sideSize is double && margin is Thickness)
                        {
                            // A side of 20 with a margin of Left 2 and Right 2 gives an indent of
                            // 24 per level.
                            _leftMargin = (double)sideSize + ((Thickness)margin).Left + ((Thickness)margin).Right;
                        }
                    }
                    catch
                    {

                    }
                }

                // If the lookup failed or the types did not match, the indent is 0, so items get
                // no left margin.
                return _leftMargin ?? default;
            }
            // An assigned value replaces the cache and stops any later resource lookup.
            set => _leftMargin = value;
        }
    }
}
