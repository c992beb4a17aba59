using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

/// <summary>
/// Processor facts the thread helpers work with: the processor count, the affinity mask of the
/// processor the calling thread runs on, and the process's own affinity mask (all processors it
/// may use).
/// </summary>
public static class ArchitectureDetector
{
    [DllImport("kernel32.dll")]
    private static extern uint GetCurrentProcessorNumber();

    /// <summary>The number of processors, the default degree of parallelism.</summary>
    public static int GetProcessorCount()
    {
        return Environment.ProcessorCount;
    }

    /// <summary>The affinity mask with only the processor the calling thread now runs on.</summary>
    public static IntPtr GetCurrentProcessorMask()
    {
        return new IntPtr(1L << (int)GetCurrentProcessorNumber());
    }

    /// <summary>The process's affinity mask, which lifts a thread's pinning.</summary>
    public static IntPtr GetProcessAffinity()
    {
        return Process.GetCurrentProcess().ProcessorAffinity;
    }
}
