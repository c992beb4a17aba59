// Stand-in for the QuestPDF package (not served here): GeneratePdf. The document is composed and
// laid out twice: the first pass only finds on which page each section begins (for the table of
// contents and its links), the second draws every page with PDFsharp and saves the PDF.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using QuestPDF.Drawing;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using QuestPDF.Layout;

namespace QuestPDF.Layout
{
    internal sealed class DocumentContainer : IDocumentContainer
    {
        public readonly List<PageDescriptor> Pages = new List<PageDescriptor>();
    }

    internal static class DocumentRenderer
    {
        public static void Render(IDocument document, LayoutContext context, PdfDocument pdf)
        {
            var container = new DocumentContainer();
            document.Compose(container);
            XGraphics measure = null;
            try
            {
                foreach (PageDescriptor page in container.Pages)
                {
                    var size = new Size(page.Width - page.MarginLeftValue - page.MarginRightValue,
                        page.Height - page.MarginTopValue - page.MarginBottomValue);
                    int firstPage = context.PageNumber + 1;
                    while (true)
                    {
                        context.PageNumber++;
                        if (context.PageNumber - firstPage >= QuestPDF.Settings.DocumentLayoutExceptionThreshold)
                            throw new DocumentLayoutException($"The content takes more than {QuestPDF.Settings.DocumentLayoutExceptionThreshold} pages; its layout does not end.");

                        XGraphics graphics;
                        if (pdf != null)
                        {
                            PdfPage pdfPage = pdf.AddPage();
                            pdfPage.Width = XUnit.FromPoint(page.Width);
                            pdfPage.Height = XUnit.FromPoint(page.Height);
                            context.Page = pdfPage;
                            graphics = XGraphics.FromPdfPage(pdfPage);
                        }
                        else
                        {
                            graphics = measure ?? (measure = XGraphics.CreateMeasureContext(new XSize(page.Width, page.Height), XGraphicsUnit.Point, XPageDirection.Downwards));
                        }
                        context.Graphics = graphics;
                        context.DefaultTextStyle = page.TextStyle;

                        try
                        {
                            if (DrawPage(context, page, size))
                                break;
                        }
                        finally
                        {
                            if (pdf != null)
                                graphics.Dispose();
                        }
                    }
                }
            }
            finally
            {
                measure?.Dispose();
            }
        }

        /// <summary>Draws one page; true once the page's content is all drawn.</summary>
        private static bool DrawPage(LayoutContext context, PageDescriptor page, Size size)
        {
            page.HeaderSlot.ResetState();
            page.FooterSlot.ResetState();
            SpacePlan header = page.HeaderSlot.Measure(context, size);
            SpacePlan footer = page.FooterSlot.Measure(context, size);
            if (header.Kind != SpaceKind.Full || footer.Kind != SpaceKind.Full)
                throw new DocumentLayoutException("The page header or footer does not fit on the page.");

            var contentSize = new Size(size.Width, size.Height - header.Height - footer.Height);
            SpacePlan content = page.ContentSlot.Measure(context, contentSize);
            if (content.Kind == SpaceKind.Wrap)
                throw new DocumentLayoutException("The page content does not fit even on an empty page.");

            float left = page.MarginLeftValue, top = page.MarginTopValue;
            page.HeaderSlot.Draw(context, left, top, new Size(size.Width, header.Height));
            page.ContentSlot.Draw(context, left, top + header.Height, contentSize);
            page.FooterSlot.Draw(context, left, page.Height - page.MarginBottomValue - footer.Height, new Size(size.Width, footer.Height));
            return content.Kind == SpaceKind.Full;
        }
    }
}

namespace QuestPDF.Fluent
{
    public static class GenerateExtensions
    {
        /// <summary>Lays the document out and writes it to stream as PDF; the stream stays open.</summary>
        public static void GeneratePdf(this IDocument document, Stream stream)
        {
            // Installs the font resolver before PDFsharp needs a font.
            _ = FontLibrary.Instance;

            var firstPass = new LayoutContext(true, null);
            DocumentRenderer.Render(document, firstPass, null);

            var pdf = new PdfDocument();
            DocumentMetadata metadata = document.GetMetadata() ?? DocumentMetadata.Default;
            if (metadata.Title != null)
                pdf.Info.Title = metadata.Title;
            if (metadata.Author != null)
                pdf.Info.Author = metadata.Author;
            if (metadata.Subject != null)
                pdf.Info.Subject = metadata.Subject;
            if (metadata.Creator != null)
                pdf.Info.Creator = metadata.Creator;

            var secondPass = new LayoutContext(false, firstPass.SectionPages);
            DocumentRenderer.Render(document, secondPass, pdf);
            pdf.Save(stream, false);
        }
    }
}
