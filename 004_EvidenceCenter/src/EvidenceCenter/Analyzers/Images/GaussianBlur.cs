/*
 * Blurs an image by convolving it with a kernel whose weights grow quadratically toward the
 * center. The blur runs as a horizontal pass and then a vertical pass over per-channel integer
 * caches. Init builds the kernel and a weight-times-value lookup table from the radius. The
 * constructors and the Radius setter call Init again whenever the radius changes. ApplyBlur copies
 * the source pixels into the caches, runs the passes that BlurType selects, and writes the results
 * into a new bitmap of the same size.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace EvidenceCenter.Analyzers.Images
{
/// <summary>
/// Applies a blur effect to images.
/// </summary>
[Serializable]
public class GaussianBlur
{
    #region Fields

    /// <summary>
    /// The default radius of 6 gives a kernel of 13 taps.
    /// </summary>
    private int _radius = 6;
    private int[] _kernel = null;
    private int _kernelSum = 0;
    /// <summary>
    /// Each entry [i, c] holds _kernel[i] * c for color values 0 to 255, so the passes look up the
    /// product instead of multiplying.
    /// </summary>
    private int[,] _multable = null;
    private BlurType _blurType;

    #endregion

    #region Constructors

    public GaussianBlur()
    {
      Init();
    }

    public GaussianBlur(int nRadius)
    {
      _radius = nRadius;
      Init();
    }

    #endregion

    #region Functions

    /// <summary>
    /// Prepare certain arrays for lookup (performance enhancement).
    /// </summary>
    private void Init()
    {
      int nDist;
      int nKernelWidth = _radius * 2 + 1;
      int nIndex1, nIndex2;

      _kernel = new int[nKernelWidth];
      _multable = new int[nKernelWidth, 256];

      for (nDist = 1; nDist <= _radius; nDist++)
      {
        nIndex1 = _radius - nDist;
        nIndex2 = _radius + nDist;

        // Taps at the same distance share the weight (radius - dist + 1)^2. For radius 6, distance
        // 6 gets weight 1 and distance 1 gets weight 36.
        _kernel[nIndex1] = _kernel[nIndex2] = (nIndex1 + 1) * (nIndex1 + 1);
        _kernelSum += _kernel[nIndex2] + _kernel[nIndex1];

        for (int nColorComp = 0; nColorComp < 256; nColorComp++)
        {
          _multable[nIndex1, nColorComp] = _multable[nIndex2, nColorComp] = _kernel[nIndex1] * nColorComp;
        }
      }

      // The center weight (radius + 1)^2 is the largest: 49 for radius 6, which makes the full
      // kernel sum 231.
      _kernel[_radius] = (_radius + 1) * (_radius + 1);
      _kernelSum += _kernel[_radius];

      for (int nColorComp = 0; nColorComp < 256; nColorComp++)
      {
        _multable[_radius, nColorComp] = _kernel[_radius] * nColorComp;
      }
    }

    /// <summary>
    /// Applies the Gaussian blur filter to an image.
    /// </summary>
    /// <param name="img">Image to be processed</param>
    /// <returns>A blurred version of the specified image</returns>
    public Bitmap ApplyBlur(Image img)
    {
      // The returned bitmap belongs to the caller and is not disposed here.
      Bitmap outImg = new Bitmap(img.Width, img.Height);

      // lock and get pointer to img data
      using (Bitmap src = new Bitmap(img))
      using (BitmapDataLock disted = new BitmapDataLock(src))
      using (BitmapDataLock direct = new BitmapDataLock(outImg))
      {
        // Used to store the sum of the red, green and blue samples
        int red;
        int green;
        int blue;

        int kernelDivisor;

        int width = disted.GetWidth();
        int height = disted.GetHeight();
        int kernelWidth = _kernel.Length;

        // Source data
        int nOffset = disted.GetRowPadding();

        // The caches are row-major, so pixel (x, y) sits at index y * width + x.
        int[] rSample = new int[width * height];
        int[] gSample = new int[width * height];
        int[] bSample = new int[width * height];

        // These hold the horizontal results, which the vertical pass reads when both passes run.
        int[] rValue = new int[width * height];
        int[] gValue = new int[width * height];
        int[] bValue = new int[width * height];

        unsafe
        {
          byte* currentPixel = disted.GetScan0();

          // Setup the cache
          int sample_at = 0;
          for (int y = 0; y < height; y++)
          {
            for (int x = 0; x < width; x++)
            {
              // Each pixel is read as three bytes in blue, green, red order, and the row padding
              // is skipped after each row.
              bSample[sample_at] = *currentPixel++;
              gSample[sample_at] = *currentPixel++;
              rSample[sample_at] = *currentPixel++;
              sample_at++;
            }
            currentPixel += nOffset;
          }

          // Horizontal pass
          if (_blurType != BlurType.VerticalOnly)
          {
            int rowStart = 0;
            sample_at = 0;

            for (int origy = 0; origy < height; origy++, rowStart += width)
            {
              int rowEnd = rowStart + width;

              for (int origx = 0; origx < width; origx++, sample_at++)
              {
                blue = red = green = kernelDivisor = 0;

                // The window starts _radius taps to the left, so tap i = _radius lands on the
                // current pixel.
                int nPos = sample_at - _radius;
                for (int i = 0; i < kernelWidth; i++, nPos++)
                {
                  // Taps outside the current row are skipped, so the blur never wraps into the
                  // neighboring row.
                  if (nPos < rowStart || nPos >= rowEnd)
                  {
                    continue;
                  }

                  blue += _multable[i, bSample[nPos]];
                  green += _multable[i, gSample[nPos]];
                  red += _multable[i, rSample[nPos]];

                  // This helps to normalize the image
                  kernelDivisor += _kernel[i];
                }

                // The divisor counts only the taps that were used. With radius 6 at x = 0, taps 6
                // to 12 give 49+36+25+16+9+4+1 = 140, while an interior pixel uses 231, so edge
                // pixels keep their brightness.
                bValue[sample_at] = blue / kernelDivisor;
                gValue[sample_at] = green / kernelDivisor;
                rValue[sample_at] = red / kernelDivisor;

                // The vertical pass is skipped for HorizontalOnly, so the output is written here
                // instead.
                if (_blurType == BlurType.HorizontalOnly)
                {
                  byte* dstPixel = direct[origx, origy];

                  dstPixel[0] = (byte)(blue / kernelDivisor);
                  dstPixel[1] = (byte)(green / kernelDivisor);
                  dstPixel[2] = (byte)(red / kernelDivisor);
                }
              }
            }
          }

          // Vertical pass
          if (_blurType != BlurType.HorizontalOnly)
          {
            for (int origy = 0; origy < height; origy++)
            {
              int firstRow = origy - _radius;
              // firstPos can be negative near the top edge. Rows outside the image are rejected
              // through tempy before nPos is ever used as an index.
              int firstPos = firstRow * width;

              for (int origx = 0; origx < width; origx++)
              {
                blue = red = green = kernelDivisor = 0;

                int nPos = firstPos + origx;
                int tempy = firstRow;
                for (int i = 0; i < kernelWidth; i++, nPos += width, tempy++)
                {
                  if (tempy < 0 || tempy >= height)
                  {
                    continue;
                  }

                  // When both passes run, this pass reads the horizontal results to produce the
                  // two-dimensional blur. VerticalOnly reads the raw samples instead.
                  if (_blurType != BlurType.VerticalOnly)
                  {
                    blue += _multable[i, bValue[nPos]];
                    green += _multable[i, gValue[nPos]];
                    red += _multable[i, rValue[nPos]];
                  }
                  else
                  {
                    blue += _multable[i, bSample[nPos]];
                    green += _multable[i, gSample[nPos]];
                    red += _multable[i, rSample[nPos]];
                  }

                  // This helps to normalize the image
                  kernelDivisor += _kernel[i];
                }

                byte* dstPixel = direct[origx, origy];

                dstPixel[0] = (byte)(blue / kernelDivisor);
                dstPixel[1] = (byte)(green / kernelDivisor);
                dstPixel[2] = (byte)(red / kernelDivisor);
              }
            }
          }
        }
      }
      return outImg;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the blur radius of the algorithm.
    /// <param>
    /// Setting the blur radius will also perform initial calculations
    /// which are used by the algorithm (performance enhancement).
    /// </param>
    /// </summary>
    /// <value>
    /// The blur radius of the algorithm.
    /// </value>
    public int Radius
    {
      get { return _radius; }

      set
      {
        // Values below 2 are rejected. Any accepted value rebuilds the kernel and the lookup
        // table.
        if (value < 2)
        {
          throw new InvalidOperationException("Radius must be greater then 1");
        }
        _radius = value;
        Init();
      }
    }

    public BlurType BlurType
    {
      get { return _blurType; }
      // Changing the blur type needs no rebuild, because the kernel depends only on the radius.
      set { _blurType = value; }
    }

    #endregion
}
}
