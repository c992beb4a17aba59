// Stand-in for the QuestPDF package (not served here): text blocks. Spans (plain text, the current
// page number, the first page of a section) are styled over the page's default text style, broken
// into lines at spaces (with WrapAnywhere, a word wider than the line is broken between
// characters) and split between pages by lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PdfSharp.Drawing;
using QuestPDF.Infrastructure;

namespace QuestPDF.Layout
{
    internal sealed class TextSpan
    {
        public Func<LayoutContext, string> Text;
        public TextStyle Style = new TextStyle();
        public bool DependsOnPage;
    }

    internal sealed class TextElement : Element
    {
        public readonly List<TextSpan> Spans = new List<TextSpan>();
        private int _currentLine;
        private (float Width, int Page, List<Line> Lines) _cache;

        private sealed class Fragment
        {
            public string Text;
            public XFont Font;
            public TextStyle Style;
            public float X;
            public float Width;
        }

        private sealed class Line
        {
            public readonly List<Fragment> Fragments = new List<Fragment>();
            public float Width;
            public float Height;
            public float Ascent;
        }

        private static readonly Dictionary<(string, float, bool, bool), XFont> Fonts = new Dictionary<(string, float, bool, bool), XFont>();

        private static XFont FontFor(TextStyle style)
        {
            var families = new List<string>();
            for (TextStyle s = style; s != null; s = s.Fallback)
            {
                if (s.FontFamily != null)
                    families.Add(s.FontFamily);
            }
            string family = FontLibrary.Instance.Choose(families);
            float size = style.FontSize ?? 12f;
            bool bold = style.Bold ?? false, italic = style.Italic ?? false;
            lock (Fonts)
            {
                if (!Fonts.TryGetValue((family, size, bold, italic), out XFont font))
                {
                    XFontStyleEx fontStyle = (bold ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (italic ? XFontStyleEx.Italic : XFontStyleEx.Regular);
                    Fonts[(family, size, bold, italic)] = font = new XFont(family, size, fontStyle);
                }
                return font;
            }
        }

        private static float Ascent(XFont font)
        {
            XFontFamily family = font.FontFamily;
            XFontStyleEx style = font.Style;
            return (float)(font.Size * family.GetCellAscent(style) / family.GetEmHeight(style));
        }

        private List<Line> Lines(LayoutContext context, float width)
        {
            bool pageDependent = Spans.Any(s => s.DependsOnPage);
            int page = pageDependent ? context.PageNumber : 0;
            if (_cache.Lines != null && _cache.Width == width && _cache.Page == page)
                return _cache.Lines;

            XGraphics g = context.Graphics;
            var lines = new List<Line>();
            var line = new Line();
            lines.Add(line);

            void NewLine()
            {
                line = new Line();
                lines.Add(line);
            }

            void Place(string text, XFont font, TextStyle style, float textWidth)
            {
                line.Fragments.Add(new Fragment { Text = text, Font = font, Style = style, X = line.Width, Width = textWidth });
                line.Width += textWidth;
                line.Height = Math.Max(line.Height, (float)font.GetHeight());
                line.Ascent = Math.Max(line.Ascent, Ascent(font));
            }

            foreach (TextSpan span in Spans)
            {
                TextStyle style = span.Style.Over(context.DefaultTextStyle);
                XFont font = FontFor(style);
                string text = span.Text(context) ?? string.Empty;
                float Measure(string s) => (float)g.MeasureString(s, font, XStringFormats.Default).Width;

                // An empty span still gives its line the font's height.
                if (text.Length == 0)
                {
                    line.Height = Math.Max(line.Height, (float)font.GetHeight());
                    line.Ascent = Math.Max(line.Ascent, Ascent(font));
                    continue;
                }

                string[] paragraphs = text.Replace("\r\n", "\n").Split('\n');
                for (int p = 0; p < paragraphs.Length; p++)
                {
                    if (p > 0)
                    {
                        if (line.Height == 0)
                        {
                            line.Height = (float)font.GetHeight();
                            line.Ascent = Ascent(font);
                        }
                        NewLine();
                    }
                    foreach (string token in Tokens(paragraphs[p]))
                    {
                        float tokenWidth = Measure(token);
                        bool isSpace = token.Trim().Length == 0;
                        if (line.Width + tokenWidth <= width + Epsilon || isSpace)
                        {
                            // Spaces never open a new line; they may hang past its end.
                            if (!(isSpace && line.Fragments.Count == 0 && lines.Count > 1))
                                Place(token, font, style, tokenWidth);
                            continue;
                        }
                        if (line.Fragments.Count > 0 && tokenWidth <= width + Epsilon)
                        {
                            NewLine();
                            Place(token, font, style, tokenWidth);
                            continue;
                        }
                        if (style.WrapAnywhere != true)
                        {
                            // Plain word wrapping: a word wider than a whole line stands alone on its line.
                            if (line.Fragments.Count > 0)
                                NewLine();
                            Place(token, font, style, tokenWidth);
                            continue;
                        }
                        // WrapAnywhere: a word wider than a line is broken between characters.
                        int start = 0;
                        while (start < token.Length)
                        {
                            int length = 1;
                            while (start + length < token.Length && line.Width + Measure(token.Substring(start, length + 1)) <= width + Epsilon)
                                length++;
                            if (line.Fragments.Count > 0 && line.Width + Measure(token.Substring(start, length)) > width + Epsilon)
                            {
                                NewLine();
                                continue;
                            }
                            string piece = token.Substring(start, length);
                            Place(piece, font, style, Measure(piece));
                            start += length;
                            if (start < token.Length)
                                NewLine();
                        }
                    }
                }
            }
            if (line.Fragments.Count == 0 && line.Height == 0 && lines.Count > 1)
                lines.Remove(line);
            foreach (Line l in lines)
            {
                // Trailing spaces take no width.
                Fragment last = l.Fragments.LastOrDefault();
                if (last != null && last.Text.Trim().Length == 0)
                    l.Width = last.X;
            }
            _cache = (width, page, lines);
            return lines;
        }

        /// <summary>Words and the runs of spaces between them.</summary>
        private static IEnumerable<string> Tokens(string text)
        {
            int start = 0;
            for (int i = 1; i <= text.Length; i++)
            {
                if (i == text.Length || char.IsWhiteSpace(text[i]) != char.IsWhiteSpace(text[i - 1]))
                {
                    yield return text.Substring(start, i - start);
                    start = i;
                }
            }
        }

        private int Fitting(List<Line> lines, float height, out float used)
        {
            used = 0;
            int count = 0;
            for (int i = _currentLine; i < lines.Count; i++)
            {
                if (used + lines[i].Height > height + Epsilon)
                    break;
                used += lines[i].Height;
                count++;
            }
            return count;
        }

        public override SpacePlan Measure(LayoutContext context, Size available)
        {
            float width = float.IsInfinity(available.Width) ? 1e6f : available.Width;
            List<Line> lines = Lines(context, width);
            if (_currentLine >= lines.Count)
                return SpacePlan.Full(0, 0);
            int count = Fitting(lines, available.Height, out float used);
            if (count == 0)
                return SpacePlan.Wrap();
            float lineWidth = lines.Skip(_currentLine).Take(count).Max(l => l.Width);
            return _currentLine + count == lines.Count ? SpacePlan.Full(lineWidth, used) : SpacePlan.Partial(lineWidth, used);
        }

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            float width = float.IsInfinity(available.Width) ? 1e6f : available.Width;
            List<Line> lines = Lines(context, width);
            int count = Fitting(lines, available.Height, out _);
            float top = y;
            for (int i = _currentLine; i < _currentLine + count; i++)
            {
                Line line = lines[i];
                if (!context.DryRun)
                    DrawLine(context.Graphics, line, x, top);
                top += line.Height;
            }
            _currentLine += count;
        }

        private static void DrawLine(XGraphics g, Line line, float x, float top)
        {
            float baseline = top + line.Ascent;
            foreach (Fragment fragment in line.Fragments)
            {
                XColor color = ParseColor(fragment.Style.Color, XColors.Black);
                var brush = new XSolidBrush(color);
                if (fragment.Text.Trim().Length > 0)
                    g.DrawString(fragment.Text, fragment.Font, brush, x + fragment.X, baseline, XStringFormats.BaseLineLeft);
                float size = (float)fragment.Font.Size;
                var pen = new XPen(color, Math.Max(0.5, size / 18));
                if (fragment.Style.Underline == true)
                    g.DrawLine(pen, x + fragment.X, baseline + size * 0.12f, x + fragment.X + fragment.Width, baseline + size * 0.12f);
                if (fragment.Style.Strikethrough == true)
                    g.DrawLine(pen, x + fragment.X, baseline - size * 0.3f, x + fragment.X + fragment.Width, baseline - size * 0.3f);
            }
        }

        public override void ResetState()
        {
            _currentLine = 0;
        }

        /// <summary>"#RRGGBB" or "#AARRGGBB"; anything else gives the fallback.</summary>
        internal static XColor ParseColor(string hex, XColor fallback)
        {
            if (string.IsNullOrEmpty(hex))
                return fallback;
            string digits = hex.TrimStart('#');
            if (!uint.TryParse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint value))
                return fallback;
            if (digits.Length == 6)
                return XColor.FromArgb(255, (int)(value >> 16) & 0xFF, (int)(value >> 8) & 0xFF, (int)value & 0xFF);
            if (digits.Length == 8)
                return XColor.FromArgb((int)(value >> 24) & 0xFF, (int)(value >> 16) & 0xFF, (int)(value >> 8) & 0xFF, (int)value & 0xFF);
            return fallback;
        }
    }
}
