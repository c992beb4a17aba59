/*
 * Maps an XML node's line and column, as reported by IXmlLineInfo, to a character offset and
 * length in the stream it was parsed from. A table of line start offsets is built once, on the
 * first lookup, by reading the whole stream from position zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

internal class SourceSpanLocator
{
	private readonly Stream stream;
	private readonly List<long> lineOffsets = new List<long> { 0L };

	public SourceSpanLocator(Stream stream)
	{
		this.stream = stream;
	}

	public SourceSpan GetSourceSpan(XNode node)
	{
		var start = LineInfo(node);
		var end = LineInfo(node.NextNode);
		// LineInfo already makes positions zero-based. Subtracting one more moves the span start
		// one character before the reported position.
		long startOffset = GetOffset(start.Item1, start.Item2 - 1);
		long endOffset;
		// A node with no following sibling runs to the offset after the last line read.
		if (end == null)
			endOffset = GetEndOffset();
		else
			endOffset = GetOffset(end.Item1, end.Item2);
		return new SourceSpan((int)startOffset, (int)(endOffset - startOffset), start.Item2, start.Item1);
	}

	private long GetEndOffset()
	{
		return lineOffsets.Last();
	}

	private long GetOffset(int line, int column)
	{
		// When the table holds only its initial 0, it has not been built yet, so it is filled and
		// the lookup is retried.
		if (lineOffsets.Count == 1)
		{
			stream.Position = 0L;
			using (var reader = new Fennetor.IO.StreamReader(stream))
			{
				int index = 1;
				foreach (string text in reader.ReadFullLines())
				{
					if (index < lineOffsets.Count)
						continue;
					lineOffsets.Add(lineOffsets.Last() + text.Length);
					index++;
				}
			}
			return GetOffset(line, column);
		}
		// A line beyond the table maps to the end offset.
		if (line >= lineOffsets.Count)
			return lineOffsets.Last();
		return lineOffsets[line] + column;
	}

	private static Tuple<int, int> LineInfo(XNode node)
	{
		if (node == null)
			return null;
		var lineInfo = node as IXmlLineInfo;
		if (!lineInfo.HasLineInfo())
			throw new ArgumentException();
		return Tuple.Create(lineInfo.LineNumber - 1, lineInfo.LinePosition - 1);
	}
}
