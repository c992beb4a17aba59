/*
 * A [Flags] enum with one bit, 0x100, that can be OR-combined with other uint flags.
 */
using System;

[Flags]
public enum ExtendedFlags : uint
{
	Extended = 0x100u
}
