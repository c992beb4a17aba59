/*
 * Holds a count, a pointer-sized offset and a length as plain fields.
 */
using System;

public struct ProbeResult
{
  public uint Count;
  public IntPtr Offset;
  public int Length;
}
