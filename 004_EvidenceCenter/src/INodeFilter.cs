/// <summary>
/// Predicate deciding whether a graph node passes.
/// </summary>
public interface INodeFilter
{
	bool Matches(IGraphNode node);
}
