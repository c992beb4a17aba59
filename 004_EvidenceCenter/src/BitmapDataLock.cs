/*
 * Locks a bitmap's pixels as 24-bit RGB for read-write access and hands out raw byte pointers into
 * them. The pointers stay valid only until Dispose unlocks the bits.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

public class BitmapDataLock : IDisposable
{
    readonly Bitmap          bitmap;
    readonly BitmapData      bitmapData;
    readonly unsafe Byte*    pBase;

    public unsafe BitmapDataLock(Bitmap bitmap)
    {
        this.bitmap = bitmap;

        // The lock converts the pixels to 3 bytes each, whatever the bitmap's own format.
        bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
        pBase = (Byte*)(void*)bitmapData.Scan0;
    }

    public void
    Dispose()
    {
        bitmap.UnlockBits(bitmapData);
    }

    public unsafe Byte* GetScan0() => pBase;

    /// <summary>
    /// The row start is y times stride, plus 3 bytes per pixel. For example, x=2, y=1 and stride 12
    /// give offset 18.
    /// </summary>
    public unsafe Byte* this[Int32 x, Int32 y] => GetScan0() + y * GetStride() + x * 3;

    public unsafe Byte* this[Int32 x, Int32 y, Int32 componentIndex] => this[x, y] + componentIndex;

    public Int32 GetStride() => bitmapData.Stride;

    public Int32 GetWidth() => bitmapData.Width;

    public Int32 GetHeight() => bitmapData.Height;

    /// <summary>
    /// For example, width 3 uses 9 bytes, so stride 12 leaves 3 padding bytes per row.
    /// </summary>
    public Int32 GetRowPadding() => GetStride() - GetWidth() * 3;

    public Bitmap GetBitmap() {
        return bitmap;
    }
}
