using System;

/// <summary>
/// Native handle of an OpenCV capture, as cvCreateFileCapture returns it; zero when no capture
/// is open.
/// </summary>
public struct NativeHandleHolder
{
    public IntPtr Handle;
}
