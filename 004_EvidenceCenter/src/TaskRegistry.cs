using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.Helpers;

/// <summary>
/// The picture formats: each with the signature its leading bytes carry and its extensions. l9
/// lists them all, the more specific signatures first, since a buffer takes the first format whose
/// signature it matches. The named members are the formats other code picks out: ContactsTask is
/// BMP, ly GIF, MessagesTask JPEG, PicturesTask TIFF, DefaultTask PNG and ld Photoshop.
/// </summary>
public static class TaskRegistry
{
    public static readonly MediaFileInfo ContactsTask = new MediaFileInfo(MediaFileType.Image, FileSignatures.Bmp, "bmp", "dib");

    public static readonly MediaFileInfo ly = new MediaFileInfo(MediaFileType.Image, FileSignatures.Gif, "gif");

    public static readonly MediaFileInfo MessagesTask = new MediaFileInfo(MediaFileType.Image, FileSignatures.Jpeg, "jpg", "jpeg", "jpe", "jfif");

    public static readonly MediaFileInfo PicturesTask = new MediaFileInfo(MediaFileType.Image, FileSignatures.Tiff, "tif", "tiff");

    public static readonly MediaFileInfo DefaultTask = new MediaFileInfo(MediaFileType.Image, FileSignatures.Png, "png");

    public static readonly MediaFileInfo ld = new MediaFileInfo(MediaFileType.Image, FileSignatures.Psd, "psd");

    /// <summary>PNG as iOS writes it (CgBI chunk), which common decoders refuse; known by its
    /// signature only, the extension "png" being PNG's.</summary>
    private static readonly MediaFileInfo ApplePng = new MediaFileInfo(MediaFileType.Image, FileSignatures.ApplePng);

    private static readonly MediaFileInfo WebP = new MediaFileInfo(MediaFileType.Image, FileSignatures.WebP, "webp");

    private static readonly MediaFileInfo Pnm = new MediaFileInfo(MediaFileType.Image, FileSignatures.PnmVariants, "pnm", "pbm", "pgm", "ppm");

    private static readonly MediaFileInfo CorelDraw = new MediaFileInfo(MediaFileType.Image, FileSignatures.Cdr, "cdr");

    private static readonly MediaFileInfo CorelExchange = new MediaFileInfo(MediaFileType.Image, FileSignatures.Cmx, "cmx");

    private static readonly MediaFileInfo AutoCad = new MediaFileInfo(MediaFileType.Image, FileSignatures.DwgVersionTag, "dwg");

    private static readonly MediaFileInfo PaintShopPro = new MediaFileInfo(MediaFileType.Image, FileSignatures.PaintShopPro, "psp");

    private static readonly MediaFileInfo AutoShade = new MediaFileInfo(MediaFileType.Image, FileSignatures.AutoShadeRender, "rnd");

    private static readonly MediaFileInfo WordPerfectGraphics = new MediaFileInfo(MediaFileType.Image, FileSignatures.WordPerfect, "wpg");

    public static readonly MediaFileInfo[] l9 =
    {
        ApplePng, DefaultTask, MessagesTask, ly, PicturesTask, ld, WebP, ContactsTask, Pnm,
        CorelDraw, CorelExchange, AutoCad, PaintShopPro, AutoShade, WordPerfectGraphics
    };

    /// <summary>
    /// The drawing formats no picture decoder here reads; a picture of one of them is shown
    /// empty.
    /// </summary>
    private static readonly HashSet<string> UndecodedExtensions = new HashSet<string>(
        new[] { CorelDraw, CorelExchange, AutoCad, AutoShade, WordPerfectGraphics }.SelectMany(format => format.ExtensionsWithDot),
        StringComparer.OrdinalIgnoreCase);

    /// <summary>True when the name's extension is one of a drawing format no decoder reads.</summary>
    public static bool IsMatchingExtension(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }
        return UndecodedExtensions.Contains(System.IO.Path.GetExtension(name));
    }
}
