/*
 * A tree node that pairs one case explorer item with its child nodes and shows the item's text.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class CaseExplorerNode
{
    public CaseExplorerItem Item;
    public List<CaseExplorerNode> Children;

    public override string ToString()
    {
		return Item.ToString();
    }
}
