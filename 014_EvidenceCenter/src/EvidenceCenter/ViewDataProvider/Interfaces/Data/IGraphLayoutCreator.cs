/*
 * Layout step for an entity graph: Create returns a bool, and RellocateVertices moves the vertices
 * of a given graph.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IGraphLayoutCreator
    {
        bool Create();

        void RellocateVertices(IEntityGraph entityGraph);
    }
}
