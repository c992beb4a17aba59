/*
 * Describes how a grid cell is drawn: an optional label and tooltip plus four colors for back,
 * border, fore and pale. When EntityColor is set, all four properties return that single color.
 * Otherwise each property reads one element of a four-color tuple from a static table keyed by
 * ColorStyle, and that table is filled once in the static constructor. Tuple elements Item1 to
 * Item4 hold back, border, fore and pale in that order, which is also the order of the four
 * triples in each enum summary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EvidenceCenter.Ui.View.Grid {
    public class DataGridAsyncCellFormatting {
        public readonly string LabelText;
        public readonly string LabelToolTip;

        public readonly Color? EntityColor;

        public enum ColorStyle {
            /// <summary>(R, L, D, P) => (248, 215, 218), (245, 198, 203), (114, 28, 36), (255, 240, 241)</summary>
            Red,

            /// <summary>(R, L, D, P) => (255, 243, 205), (255, 238, 186), (133, 100, 4), (255, 250, 232)</summary>
            Yellow,

            /// <summary>(R, L, D, P) => (212, 237, 218), (195, 230, 203), (21, 87, 36), (235, 255, 240)</summary>
            Green,

            /// <summary>(R, L, D, P) => (204, 229, 255), (184, 218, 255), (0, 64, 133), (235, 245, 255)</summary>
            Blue,

            /// <summary>(R, L, D, P) => (231, 232, 234), (221, 223, 226), (70, 74, 78), (242, 243, 245)</summary>
            Grey
        }

        /// <summary>
        /// Each ColorStyle value needs an entry here, because the indexer in the color properties
        /// throws KeyNotFoundException for a missing key.
        /// </summary>
        private static readonly Dictionary<ColorStyle, Tuple<Color, Color, Color, Color>> colorStyles;

        public readonly ColorStyle RowColorStyle;

        public Color BackColor {
            get {
                // For example, Red with no EntityColor gives a back color of (248, 215, 218),
                // while an EntityColor of any value is returned as is for all four properties.
                return EntityColor ?? colorStyles?[RowColorStyle]?.Item1 ?? Color.Empty;
            }
        }

        public Color BorderColor {
            get {
                return EntityColor ?? colorStyles?[RowColorStyle]?.Item2 ?? Color.Empty;
            }
        }

        public Color ForeColor {
            get {
                return EntityColor ?? colorStyles?[RowColorStyle]?.Item3 ?? Color.Empty;
            }
        }

        public Color PaleColor {
            get {
                // Item4 is the lightest shade of each style; for Grey it is (242, 243, 245).
                return EntityColor ?? colorStyles?[RowColorStyle]?.Item4 ?? Color.Empty;
            }
        }

        /// <summary>
        /// When entityColor is left null, the palette for colorStyle supplies all four colors; the
        /// label text and tooltip may also stay null.
        /// </summary>
        public DataGridAsyncCellFormatting(
            ColorStyle colorStyle, string labelText = null, string labelToolTip = null, Color? entityColor = null) {
            RowColorStyle = colorStyle;
            LabelText = labelText;
            LabelToolTip = labelToolTip;
            EntityColor = entityColor;
        }

        static DataGridAsyncCellFormatting() {
            // Entries are listed out of enum order, which does not matter because lookups go by
            // key; keep the RGB values in step with the enum summaries.
            colorStyles = new Dictionary<ColorStyle, Tuple<Color, Color, Color, Color>> {
                {
                    ColorStyle.Red, Tuple.Create(
                        Color.FromArgb(248, 215, 218),
                        Color.FromArgb(245, 198, 203),
                        Color.FromArgb(114, 28, 36),
                        Color.FromArgb(255, 240, 241)
                    )
                }, {
                    ColorStyle.Blue, Tuple.Create(
                        Color.FromArgb(204, 229, 255),
                        Color.FromArgb(184, 218, 255),
                        Color.FromArgb(0, 64, 133),
                        Color.FromArgb(235, 245, 255)
                    )
                }, {
                    ColorStyle.Green, Tuple.Create(
                        Color.FromArgb(212, 237, 218),
                        Color.FromArgb(195, 230, 203),
                        Color.FromArgb(21, 87, 36),
                        Color.FromArgb(235, 255, 240)
                    )
                }, {
                    ColorStyle.Yellow, Tuple.Create(
                        Color.FromArgb(255, 243, 205),
                        Color.FromArgb(255, 238, 186),
                        Color.FromArgb(133, 100, 4),
                        Color.FromArgb(255, 250, 232)
                    )
                }, {
                    ColorStyle.Grey, Tuple.Create(
                        Color.FromArgb(231, 232, 234),
                        Color.FromArgb(221, 223, 226),
                        Color.FromArgb(70, 74, 78),
                        Color.FromArgb(242, 243, 245)
                    )
                }
            };
        }
    }
}
