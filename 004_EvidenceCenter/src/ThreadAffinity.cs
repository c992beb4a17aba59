using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// Pins the current thread to a processor.
/// </summary>
public static class ThreadAffinity
{
    [DllImport("kernel32.dll")]
    private static extern IntPtr GetCurrentThread();

    [DllImport("kernel32.dll")]
    private static extern IntPtr SetThreadAffinityMask(IntPtr thread, IntPtr mask);

    /// <summary>
    /// Lock this thread to the current CPU.
    /// </summary>
    public static void BeginPin()
    {
        Thread.BeginThreadAffinity();
        SetThreadAffinityMask(GetCurrentThread(), ArchitectureDetector.GetCurrentProcessorMask());
    }

    /// <summary>
    /// Eliminates previously set restriction to be locked on a specific thread.
    /// </summary>
    public static void EndPin()
    {
        SetThreadAffinityMask(GetCurrentThread(), ArchitectureDetector.GetProcessAffinity());
        Thread.EndThreadAffinity();
    }

    /// <summary>
    /// Runs the action while the thread is pinned.
    /// </summary>
    public static void RunPinned(System.Action action)
    {
        try
        {
            BeginPin();
            action();
        }
        finally
        {
            EndPin();
        }
    }
}
