/*
 * Bit flags for the item categories an export can include, combinable with OR.
 */
using System;

[Flags]
internal enum ExportFlags
{
	None = 0,
	Images = 1,
	Pages = 2,
	Events = 4,
	Tags = 8
}
