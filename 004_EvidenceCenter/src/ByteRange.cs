/*
 * Holds a byte span, given by its offset and length, together with its parent SignatureScanner and
 * a kind; the properties can only be set inside the class.
 */
using System;

public class ByteRange
{
	[NonSerialized]
	internal string Tag;

	public SignatureScanner Parent { get; private set; }

	public SortDirection Kind { get; private set; }

	public long Offset { get; private set; }

	public long Length { get; private set; }

	private ByteRange(SignatureScanner parent, SortDirection kind, long offset)
	{
		Parent = parent;
		Kind = kind;
		Offset = offset;
	}

	/// <summary>
	/// This is the only public constructor, and it always sets Kind to SortDirection.Descending, so
	/// callers cannot choose the kind.
	/// </summary>
	public ByteRange(SignatureScanner parent, long offset, long length)
		: this(parent, SortDirection.Descending, offset)
	{
		Length = length;
	}
}
