/*
 * Pairs a memory region with a HashBlock and adds four pointer-sized reserved slots.
 */
using System;

internal struct ProcessSnapshot
{
	public MemoryRegionInfo Region;

	public HashBlock Process;

	public UIntPtr Reserved1;

	public UIntPtr Reserved2;

	public UIntPtr Reserved3;

	public UIntPtr Reserved4;
}
