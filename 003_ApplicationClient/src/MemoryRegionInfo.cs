/*
 * A behaviourless value record for one memory region. Its UIntPtr fields are pointer-sized, so the
 * struct's size depends on process bitness.
 */
using System;

internal struct MemoryRegionInfo
{
	public long BaseAddress;

	public long AllocationBase;

	public uint AllocationProtect;

	public UIntPtr RegionSize;

	public UIntPtr RegionState;

	public uint RegionType;

	public UIntPtr ReservedSize;

	public uint ProtectFlags;

	public uint Attributes;
}
