/*
 * Flags enum naming single bits plus composites; All is -1, which sets every bit.
 */
using System;

[Flags]
public enum KeyFlags
{
	Bit0 = 1,
	Bit1 = 2,
	Bit2 = 4,
	Bit3 = 8,
	Bit4 = 0x10,
	Bit5 = 0x20,
	Bit6 = 0x40,
	Bit7 = 0x80,
	Bit8 = 0x100,
	Bit9 = 0x200,
	Bit10 = 0x400,
	Bit11 = 0x800,
	Bit12 = 0x1000,
	Bit13 = 0x2000,
	Combined = 0x79,
	Bit0Alias = 1,
	Mask = 0x1100,
	All = -1
}
