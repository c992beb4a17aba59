/*
 * Picks a layout creator for a graph, given a callback that receives the redraw action to run.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IGraphLayoutProvider
    {
        IGraphLayoutCreator ChooseLayoutAlgorithm(IEntityGraph graph, Action<Action> redraw);
    }
}
