/*
 * Builds the context menu of a graph view from the graph, a callback that returns image bytes, and
 * an action that hides the selected node.
 */
using System;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IGraphViewMenuFactory
    {
        IContextMenuStripModel CreateContextMenu(IEntityGraph graph, Func<byte[]> getImageBytes, Action hideSelectedNode);
    }
}
