/*
 * Opens file captures, pulls frames and reads capture properties through native calls, each
 * guarded by its own static lock. It also turns a frame into a 24-bit Bitmap by copying it row by
 * row, using the image's ROI when one is set. A caller opens a capture with OpenCapture, passes
 * the returned holder to QueryFrame and GetProperty, and releases it with CloseCapture. A separate
 * entry point turns a stream's bytes into a similarity signature through a native library.
 * ImageRoi is the value type cvGetImageROI returns.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;

internal class OpenCvNative
{
	private const string CoreLibrary = "opencv_core2413.dll";

	[NonSerialized]
	private string fileName;

	private static readonly object RoiLock;

	public const uint AlignmentBytes = 8u;

	private const string HighGuiLibrary = "opencv_highgui2413.dll";

	private static readonly object CreateCaptureLock;

	private static readonly object ReleaseCaptureLock;

	private static readonly object QueryFrameLock;

	private static readonly object GetPropertyLock;

	public const int WarmupFrames = 5;

	public const int RetryLimit = 7;

	[DllImport("opencv_core2413.dll", CharSet = CharSet.Ansi, EntryPoint = "cvGetImageROI")]
	private static extern ImageRoi cvGetImageROI(ref NativeStructB image);

	[DllImport("kernel32.dll", EntryPoint = "CopyMemory")]
	private static extern void CopyMemory(IntPtr dest, IntPtr src, int count);

	[DllImport("opencv_highgui2413.dll", EntryPoint = "cvCreateFileCapture", CallingConvention = CallingConvention.Cdecl)]
	private static extern NativeHandleHolder cvCreateFileCapture(string fileName);

	[DllImport("opencv_highgui2413.dll", EntryPoint = "cvReleaseCapture", CallingConvention = CallingConvention.Cdecl)]
	private static extern void cvReleaseCapture(ref IntPtr capture);

	[DllImport("opencv_highgui2413.dll", EntryPoint = "cvQueryFrame", CallingConvention = CallingConvention.Cdecl)]
	private static extern IntPtr cvQueryFrame(IntPtr capture);

	[DllImport("opencv_highgui2413.dll", EntryPoint = "cvGetCaptureProperty", CallingConvention = CallingConvention.Cdecl)]
	private static extern double cvGetCaptureProperty(IntPtr capture, int propId);

	[DllImport("SimilarityCalculationLib.dll", EntryPoint = "GetArraySignature", CallingConvention = CallingConvention.Cdecl)]
	private static extern unsafe int GetArraySignature([In] byte* data, [In] int length, out int signatureLength, double[] signature, int signatureCapacity);

	/// <summary>
	/// The similarity signature of the whole stream's bytes (an encoded frame), written into
	/// signature; processedCount is the number of values the library wrote. False when the
	/// library reports a failure (a non-zero result).
	/// </summary>
	public static unsafe bool TryCalculateSignature(System.IO.Stream stream, double[] signature, out int processedCount)
	{
		byte[] data;
		using (var copy = new System.IO.MemoryStream())
		{
			// Rewinds so the whole stream is copied whatever its current position; setting
			// Position throws on a stream that cannot seek.
			stream.Position = 0;
			stream.CopyTo(copy);
			data = copy.ToArray();
		}
		// Pins the array so the native call gets a stable pointer; for an empty stream the array
		// is empty and the fixed pointer is null.
		fixed (byte* pointer = data)
		{
			return GetArraySignature(pointer, data.Length, out processedCount, signature, signature.Length) == 0;
		}
	}

	/// <summary>
	/// One lock per kind of native call: calls of the same kind run one at a time, but different
	/// kinds, such as QueryFrame and GetProperty, can run at once.
	/// </summary>
	static OpenCvNative()
	{
		RoiLock = new object();
		CreateCaptureLock = new object();
		ReleaseCaptureLock = new object();
		QueryFrameLock = new object();
		GetPropertyLock = new object();
	}

	private static ImageRoi GetRoi(ref NativeStructB image)
	{
		ImageRoi result = default(ImageRoi);
		object obj = RoiLock;
		bool lockTaken = false;
		try
		{
			// Entering with lockTaken lets the finally block release the monitor only if it was
			// actually acquired.
			Monitor.Enter(obj, ref lockTaken);
			result = cvGetImageROI(ref image);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(obj);
			}
		}
		return result;
	}

	public static Bitmap ToBitmap(NativeStructB image)
	{
		Bitmap bitmap = null;
		BitmapData bitmapData = null;
		// The checks run before any allocation, so an unsupported image throws without creating a
		// Bitmap; only Field7 = 0, Field2 = 3 and Field4 = 8 pass.
		if (image.Field7 != 0)
		{
			throw new Exception("Only interleaved Images are supported for conversion to Bitmap");
		}
		if (image.Field2 != 3 || image.Field4 != 8)
		{
			throw new Exception("Only 3 Channel and IPL_DEPTH_8U images are supported for conversion to Bitmap");
		}
		GetImageData(image, out var source, out var rows, out var rowElements, out var rowBytes, out var step);
		// For example, 300 row elements over Field2 = 3 gives a width of 100 pixels.
		int width = rowElements / image.Field2;
		int height = rows;
		// Source bytes are copied without reordering, so each bitmap row holds the source row's
		// bytes in their original order.
		PixelFormat pixelFormat = PixelFormat.Format24bppRgb;
		bitmap = new Bitmap(width, height, pixelFormat);
		bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, pixelFormat);
		try
		{
			IntPtr destination = bitmapData.Scan0;
			for (int row = 0; row < bitmapData.Height; row++)
			{
				// Each row copies the smaller of the bitmap's stride and the source row's byte
				// count, so neither the source row nor the destination row is overrun.
				CopyMemory(destination, source, Math.Min(bitmapData.Stride, rowBytes));
				// Source advances by the image's step and destination by the bitmap stride, since
				// the two row paddings can differ.
				source += step;
				destination += bitmapData.Stride;
			}
		}
		finally
		{
			// Runs even if a copy throws, so the bitmap is never returned or left locked.
			bitmap.UnlockBits(bitmapData);
		}
		return bitmap;
	}

	/// <summary>
	/// Works out where copying starts, the row count, and the elements and bytes per row. It uses
	/// the ROI when Field12 is non-zero and the whole image otherwise; step always comes from
	/// Field18.
	/// </summary>
	private static void GetImageData(NativeStructB image, out IntPtr data, out int rows, out int rowElements, out int rowBytes, out int step)
	{
		data = image.Field17;
		step = image.Field18;
		if (image.Field12 != IntPtr.Zero)
		{
			ImageRoi roi = GetRoi(ref image);
			// For example, an ROI 100 wide with Field2 = 3 gives 300 row elements, and Field4 = 8
			// shifted right by 3 gives 1, so 300 row bytes.
			rowElements = roi.Width * image.Field2;
			rowBytes = (image.Field4 >> 3) * rowElements;
			data = (IntPtr)data + (roi.Y * step + (image.Field4 >> 3) * roi.X);
			rows = roi.Height;
		}
		else
		{
			// Without an ROI the row byte count is the full step, padding included; ToBitmap then
			// limits each copy to the bitmap stride.
			rowBytes = step;
			rowElements = image.Field10 * image.Field2;
			rows = image.Field11;
		}
	}

	public static NativeHandleHolder OpenCapture(string fileName)
	{
		object obj = CreateCaptureLock;
		bool lockTaken = false;
		NativeHandleHolder result;
		try
		{
			Monitor.Enter(obj, ref lockTaken);
			result = cvCreateFileCapture(fileName);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(obj);
			}
		}
		return result;
	}

	public static void CloseCapture(ref NativeHandleHolder capture)
	{
		object obj = ReleaseCaptureLock;
		bool lockTaken = false;
		try
		{
			Monitor.Enter(obj, ref lockTaken);
			// The handle is passed by ref so the native release can write back into the holder's
			// field.
			cvReleaseCapture(ref capture.Handle);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(obj);
			}
		}
	}

	/// <summary>
	/// The native call runs under the lock; copying the frame header into a managed struct happens
	/// after the lock is released.
	/// </summary>
	public static NativeStructB QueryFrame(ref NativeHandleHolder capture)
	{
		NativeStructB result = default(NativeStructB);
		IntPtr ptr = IntPtr.Zero;
		object obj = QueryFrameLock;
		bool lockTaken = false;
		try
		{
			Monitor.Enter(obj, ref lockTaken);
			ptr = cvQueryFrame(capture.Handle);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(obj);
			}
		}
		// A zero pointer yields a default struct, so a missing frame shows up as Field22 being
		// zero.
		if (ptr != IntPtr.Zero)
		{
			result = (NativeStructB)Marshal.PtrToStructure(ptr, typeof(NativeStructB));
		}
		else
		{
			result = default(NativeStructB);
		}
		// Field22 keeps the native frame pointer alongside the copied fields.
		result.Field22 = ptr;
		return result;
	}

	public static double GetProperty(NativeHandleHolder capture, int propId)
	{
		object obj = GetPropertyLock;
		bool lockTaken = false;
		double result;
		try
		{
			Monitor.Enter(obj, ref lockTaken);
			// The property id is passed through unchanged, and the native result is returned as
			// is.
			result = cvGetCaptureProperty(capture.Handle, propId);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(obj);
			}
		}
		return result;
	}
}

public struct ImageSize
{
	public int Width;

	public int Height;

	public ImageSize(int width, int height)
	{
		Width = width;
		Height = height;
	}
}

public struct ImageRoi
{
	public int X;

	public int Y;

	public int Width;

	public int Height;

	public ImageRoi(int x, int y, int width, int height)
	{
		X = x;
		Y = y;
		Width = width;
		Height = height;
	}
}
