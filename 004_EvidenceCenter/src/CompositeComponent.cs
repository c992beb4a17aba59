using System.Collections.Generic;
using System.Linq;

internal class CompositeComponent : IChunkSource2
{
	protected readonly IChunkSource2[] children;
	public CompositeComponent(params IChunkSource2[] A_0)
	{
		children = A_0;
	}
	public int ChunkCount()
	{
		return this.children.Max((IChunkSource2 child) => child.ChunkCount());
	}
	public IReadOnlyCollection<byte[]> Chunks()
	{
		return this.children.SelectMany((IChunkSource2 child) => child.Chunks()).ToList();
	}
	public bool TryAppend(byte[] A_0)
	{
		return children.Any((IChunkSource2 child) => child.TryAppend(A_0));
	}
	public override string ToString()
	{
		return string.Join(", ", children.Select((IChunkSource2 child) => child.ToString()));
	}
}
