/*
 * Combines several chunk sources into one, merging their chunks and passing appends to them.
 */
using System.Collections.Generic;
using System.Linq;

internal class CompositeComponent : IChunkSource2
{
	protected readonly IChunkSource2[] children;
	public CompositeComponent(params IChunkSource2[] sources)
	{
		children = sources;
	}
	public int ChunkCount()
	{
		// Gives the largest child count rather than the sum; with no children, Max throws.
		return this.children.Max((IChunkSource2 child) => child.ChunkCount());
	}
	public IReadOnlyCollection<byte[]> Chunks()
	{
		return this.children.SelectMany((IChunkSource2 child) => child.Chunks()).ToList();
	}
	public bool TryAppend(byte[] data)
	{
		// Any stops at the first child that accepts, so later children never see that data.
		return children.Any((IChunkSource2 child) => child.TryAppend(data));
	}
	public override string ToString()
	{
		return string.Join(", ", children.Select((IChunkSource2 child) => child.ToString()));
	}
}
