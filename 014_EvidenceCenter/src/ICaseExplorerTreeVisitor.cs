/// <summary>
/// Receives each case explorer node, plus enter and leave calls told apart by the enter flag.
/// </summary>
public interface ICaseExplorerTreeVisitor
{
  void OnNode(CaseExplorerNode node);

  void OnNodeEnterOrLeave(CaseExplorerNode node, bool enter);
}
