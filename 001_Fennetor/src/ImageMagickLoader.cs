/*
 * Wraps one Magick.NET image decoded from a stream and exposes its size, its EXIF bytes and a GDI+
 * Bitmap copy. A lazily created initializer sets the temp directory and initializes the library
 * once per process, and each constructor checks its flag before decoding. The file name's
 * extension picks an explicit decode format from a table, and otherwise the format is detected
 * from the data. Instead of throwing MagickException, the constructor and accessors record a
 * Failed status plus the message, readable through Status and Error, and accessors return empty or
 * null results once Failed is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Fennetor.Core;
using Fennetor.IO;
using ImageMagick;

public class ImageMagickLoader : IDisposable
{
  private readonly MagickImage image;
  private ImageMagickLoader.LoadState status;
  private string error;
  /// <summary>
  /// Keys are matched with InvariantCultureIgnoreCase, so ".JPG" finds the ".jpg" entry; several
  /// extensions share a format, e.g. ".jfif" and ".exif" both decode as Jpg.
  /// </summary>
  private static readonly IReadOnlyDictionary<string, MagickFormat> ExtensionFormats = (IReadOnlyDictionary<string, MagickFormat>) new Dictionary<string, MagickFormat>((IEqualityComparer<string>) StringComparer.InvariantCultureIgnoreCase)
  {
    [".png "] = MagickFormat.Png,
    [".jpg"] = MagickFormat.Jpg,
    [".jpeg"] = MagickFormat.Jpeg,
    [".jpe"] = MagickFormat.Jpe,
    [".jfif"] = MagickFormat.Jpg,
    [".gif"] = MagickFormat.Gif,
    [".bmp"] = MagickFormat.Bmp,
    [".webp"] = MagickFormat.WebP,
    [".tif"] = MagickFormat.Tif,
    [".tiff"] = MagickFormat.Tiff,
    [".pic"] = MagickFormat.Pict,
    [".pict"] = MagickFormat.Pict,
    [".pnm"] = MagickFormat.Pnm,
    [".ppm"] = MagickFormat.Ppm,
    [".psd"] = MagickFormat.Psd,
    [".cut"] = MagickFormat.Cut,
    [".dds"] = MagickFormat.Dds,
    [".dib"] = MagickFormat.Dib,
    [".rle"] = MagickFormat.Rle,
    [".emf"] = MagickFormat.Emf,
    [".exif"] = MagickFormat.Jpg,
    [".exr"] = MagickFormat.Exr,
    [".fax"] = MagickFormat.Fax,
    [".g3"] = MagickFormat.G3,
    [".hdr"] = MagickFormat.Hdr,
    [".ico"] = MagickFormat.Ico,
    [".j2c"] = MagickFormat.J2c,
    [".j2k"] = MagickFormat.J2k,
    [".jng"] = MagickFormat.Jng,
    [".jp2"] = MagickFormat.Jp2,
    [".mng"] = MagickFormat.Mng,
    [".mrv"] = MagickFormat.Mrw,
    [".pbm"] = MagickFormat.Pbm,
    [".pcd"] = MagickFormat.Pcd,
    [".pct"] = MagickFormat.Pct,
    [".pcx"] = MagickFormat.Pcx,
    [".pfm"] = MagickFormat.Pfm,
    [".pgm"] = MagickFormat.Pgm,
    [".ras"] = MagickFormat.Ras,
    [".rpbm"] = MagickFormat.Pgm,
    [".rpgm"] = MagickFormat.Pgm,
    [".rppm"] = MagickFormat.Ppm,
    [".sgi"] = MagickFormat.Sgi,
    [".svg"] = MagickFormat.Svg,
    [".tga"] = MagickFormat.Tga,
    [".wbm"] = MagickFormat.Wbmp,
    [".wbmp"] = MagickFormat.Wbmp,
    [".wmf"] = MagickFormat.Wmf,
    [".xbm"] = MagickFormat.Xbm,
    [".xpm"] = MagickFormat.Xpm,
    [".heic"] = MagickFormat.Heic,
    [".arw"] = MagickFormat.Arw,
    [".cr2"] = MagickFormat.Cr2,
    [".crw"] = MagickFormat.Crw,
    [".dcr"] = MagickFormat.Dcr,
    [".dng"] = MagickFormat.Dng,
    [".erf"] = MagickFormat.Erf,
    [".iiq"] = MagickFormat.Iiq,
    [".k25"] = MagickFormat.K25,
    [".kdc"] = MagickFormat.Kdc,
    [".mef"] = MagickFormat.Mef,
    [".nef"] = MagickFormat.Nef,
    [".nrw"] = MagickFormat.Nrw,
    [".orf"] = MagickFormat.Orf,
    [".pef"] = MagickFormat.Pef,
    [".raf"] = MagickFormat.Raf,
    [".raw"] = MagickFormat.Raw,
    [".rw2"] = MagickFormat.Rw2,
    [".sr2"] = MagickFormat.Sr2,
    [".srf"] = MagickFormat.Srf,
    [".wpg"] = MagickFormat.Wpg,
    [".ai"] = MagickFormat.Ai,
    [".apng"] = MagickFormat.APng,
    [".art"] = MagickFormat.Art,
    [".cal"] = MagickFormat.Cal,
    [".cin"] = MagickFormat.Cin,
    [".clp"] = MagickFormat.Clip,
    [".cur"] = MagickFormat.Cur,
    [".dpx"] = MagickFormat.Dpx,
    [".fits"] = MagickFormat.Fits,
    [".jpc"] = MagickFormat.Jpc,
    [".mac"] = MagickFormat.Mac,
    [".miff"] = MagickFormat.Miff,
    [".pix"] = MagickFormat.Pix,
    [".rgb"] = MagickFormat.Rgb,
    [".x3f"] = MagickFormat.X3f,
    [".xcf"] = MagickFormat.Xcf
  };
  /// <summary>
  /// Lazy&lt;T&gt; builds the initializer on first access to Value and then returns that same
  /// instance, so library setup runs at most once and every loader reads one shared flag.
  /// </summary>
  private static readonly Lazy<ImageMagickLoader.MagickInitializer> Initializer = new Lazy<ImageMagickLoader.MagickInitializer>();

  /// <summary>
  /// Only MagickException is caught, so other exceptions from the stream or extension lookup
  /// propagate to the caller.
  /// </summary>
  public ImageMagickLoader(string fileName, System.IO.Stream stream)
  {
    try
    {
      if (!ImageMagickLoader.Initializer.Value.IsInitialized())
      {
        this.SetStatus(ImageMagickLoader.LoadState.Failed);
        this.SetError("ImageMagick temp folder path is not initialized");
      }
      else
      {
        // A null or empty file name gives an empty extension, which finds no table entry and falls
        // through to format detection.
        string extension = string.IsNullOrEmpty(fileName) ? string.Empty : Path.GetExtension(fileName, true);
        MagickFormat format;
        // With a table format Magick.NET decodes as that format, otherwise it inspects the stream;
        // e.g. "photo.NEF" maps to Nef, while "scan.xyz" uses detection.
        this.image = !ImageMagickLoader.ExtensionFormats.TryGetValue(extension, out format) ? new MagickImage(stream) : new MagickImage(stream, format);
        this.SetStatus(ImageMagickLoader.LoadState.Loaded);
      }
    }
    catch (MagickException ex)
    {
      this.SetStatus(ImageMagickLoader.LoadState.Failed);
      this.SetError(((Exception) ex).Message);
    }
  }

  public Size GetImageSize()
  {
    // A null image only arises together with a Failed status set by the constructor; both cases
    // return Size.Empty, which is 0 by 0.
    if (this.image == null || this.Status() == ImageMagickLoader.LoadState.Failed)
    {
      this.SetStatus(ImageMagickLoader.LoadState.Failed);
      return Size.Empty;
    }
    return new Size((int) this.image.Width, (int) this.image.Height);
  }

  public byte[] GetExifBytes()
  {
    if (this.Status() == ImageMagickLoader.LoadState.Failed)
      return (byte[]) null;
    try
    {
      // The null-conditional call yields null for a missing image, and an image without an EXIF
      // profile also gives null rather than an empty array.
      IExifProfile exifProfile = this.image?.GetExifProfile();
      return exifProfile != null ? exifProfile.ToByteArray() : (byte[]) null;
    }
    catch (MagickException ex)
    {
      this.SetStatus(ImageMagickLoader.LoadState.Failed);
      this.SetError(((Exception) ex).Message);
      return (byte[]) null;
    }
  }

  public Bitmap ToBitmap()
  {
    if (this.Status() == ImageMagickLoader.LoadState.Failed)
      return (Bitmap) null;
    try
    {
      // The image is encoded as BMP in memory and decoded by GDI+; the outer copy is needed
      // because a Bitmap built from a stream relies on that stream staying open, and both are
      // disposed here. The caller owns the returned copy.
      using (System.IO.MemoryStream stream = new System.IO.MemoryStream(this.image.ToByteArray(MagickFormat.Bmp)))
      using (Bitmap decoded = new Bitmap(stream))
        return new Bitmap(decoded);
    }
    catch (MagickException ex)
    {
      this.SetStatus(ImageMagickLoader.LoadState.Failed);
      this.SetError(((Exception) ex).Message);
      return (Bitmap) null;
    }
  }

  /// <summary>
  /// Releases only the native image and does nothing when none was loaded.
  /// </summary>
  public void Dispose()
  {
    this.image?.Dispose();
  }

  public ImageMagickLoader.LoadState Status()
  {
    return this.status;
  }

  private void SetStatus(ImageMagickLoader.LoadState value)
  {
    this.status = value;
  }

  public string Error()
  {
    return this.error;
  }

  public void SetError(string value)
  {
    this.error = value;
  }

  /// <summary>
  /// Neither member is 0, so the status field's default value matches no named state.
  /// </summary>
  public enum LoadState
  {
    Loaded = 1,
    Failed = 2
  }

  private class MagickInitializer
  {
    private bool initialized;

    public bool IsInitialized()
    {
      return this.initialized;
    }

    private void SetInitialized(bool value)
    {
      this.initialized = value;
    }

    /// <summary>
    /// Runs Initialize through SafeExecutor with MarkFailed as the failure callback; the flag
    /// becomes true only if Initialize reaches its last step.
    /// </summary>
    public MagickInitializer()
    {
      Action initialize = new Action(this.Initialize);
      Action onFailure = new Action(this.MarkFailed);
      Func<Exception, string> errorFormatter = (Func<Exception, string>) null;
      Base.Ui.WPF.SafeExecutor.Execute(initialize, onFailure, errorFormatter);
    }

    private void Initialize()
    {
      // The temp directory is set before Initialize so the library's temporary files go to the
      // system temp path.
      MagickNET.SetTempDirectory(Path.GetTempPath());
      MagickNET.Initialize();
      this.SetInitialized(true);
    }

    private void MarkFailed()
    {
      this.SetInitialized(false);
    }
  }
}
