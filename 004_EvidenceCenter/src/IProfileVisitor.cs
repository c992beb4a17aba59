/// <summary>
/// Visitor that receives a profile search strategy.
/// </summary>
public interface IProfileVisitor
{
	void Visit(IProfileSearchStrategy strategy);
}
