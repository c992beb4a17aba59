// Stand-in for the QuestPDF package (not served here): images (scaled to fit the space, aspect
// kept) and canvases (drawn with Skia, then placed into the PDF as an image).
using System;
using System.IO;
using PdfSharp.Drawing;
using QuestPDF.Infrastructure;
using SkiaSharp;

namespace QuestPDF.Layout
{
    internal sealed class ImageElement : Element
    {
        private readonly Func<byte[]> _load;
        private byte[] _data;
        private XImage _image;

        public ImageElement(Func<byte[]> load)
        {
            _load = load;
        }

        private XImage Image
        {
            get
            {
                if (_image == null)
                {
                    _data = _load();
                    _image = XImage.FromStream(new MemoryStream(_data, false));
                }
                return _image;
            }
        }

        private Size Fit(Size available)
        {
            double width = Image.PointWidth, height = Image.PointHeight;
            if (width <= 0 || height <= 0)
                return new Size(0, 0);
            double scale = Math.Min(available.Width / width, available.Height / height);
            return new Size((float)(width * scale), (float)(height * scale));
        }

        public override SpacePlan Measure(LayoutContext context, Size available)
        {
            if (available.Width <= 0 || available.Height <= 0)
                return SpacePlan.Wrap();
            Size size = Fit(available);
            return SpacePlan.Full(size.Width, size.Height);
        }

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            if (context.DryRun || available.Width <= 0 || available.Height <= 0)
                return;
            Size size = Fit(available);
            context.Graphics.DrawImage(Image, x, y, size.Width, size.Height);
        }
    }

    /// <summary>Takes all the space given; the drawing is rendered by Skia at 4x resolution.</summary>
    internal sealed class CanvasElement : Element
    {
        private const float Resolution = 4f;
        private readonly DrawOnCanvas _draw;

        public CanvasElement(DrawOnCanvas draw)
        {
            _draw = draw;
        }

        public override SpacePlan Measure(LayoutContext context, Size available) =>
            Fits(available) ? SpacePlan.Full(Math.Max(0, available.Width), Math.Max(0, available.Height)) : SpacePlan.Wrap();

        public override void Draw(LayoutContext context, float x, float y, Size available)
        {
            if (context.DryRun || available.Width <= 0 || available.Height <= 0)
                return;
            int pixelWidth = Math.Max(1, (int)Math.Ceiling(available.Width * Resolution));
            int pixelHeight = Math.Max(1, (int)Math.Ceiling(available.Height * Resolution));
            using (var bitmap = new SKBitmap(pixelWidth, pixelHeight))
            using (var canvas = new SKCanvas(bitmap))
            {
                canvas.Clear(SKColors.Transparent);
                canvas.Scale(Resolution);
                _draw(canvas, available);
                canvas.Flush();
                using (SKData png = bitmap.Encode(SKEncodedImageFormat.Png, 100))
                {
                    XImage image = XImage.FromStream(new MemoryStream(png.ToArray(), false));
                    context.Graphics.DrawImage(image, x, y, available.Width, available.Height);
                }
            }
        }
    }
}
