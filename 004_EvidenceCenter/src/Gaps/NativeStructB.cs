using System;
using System.Runtime.InteropServices;

/// <summary>
/// Managed copy of OpenCV's IplImage header (2.4), field for field: Field2 channels, Field4 depth
/// in bits, Field7 data order, Field10/11 width and height, Field12 the ROI pointer, Field17 the
/// pixel data, Field18 the row step. Field22 is not part of the native header: OpenCvNative
/// keeps the native frame pointer there.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct NativeStructB
{
    public int Field0;
    public int Field1;
    public int Field2;
    public int Field3;
    public int Field4;
    public int Field5;
    public int Field6;
    public int Field7;
    public int Field8;
    public int Field9;
    public int Field10;
    public int Field11;
    public IntPtr Field12;
    public IntPtr Field13;
    public IntPtr Field14;
    public IntPtr Field15;
    public int Field16;
    public IntPtr Field17;
    public int Field18;
    public fixed int Field19[4];
    public fixed int Field20[4];
    public IntPtr Field21;
    public IntPtr Field22;
}
