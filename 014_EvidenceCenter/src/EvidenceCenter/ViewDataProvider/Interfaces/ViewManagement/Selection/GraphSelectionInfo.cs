/*
 * Holds a selection of vertex and edge ids over a graph and can prune it so it only refers to
 * elements the graph still contains. The graph reference is fixed, while Synchronize replaces the
 * id collections rather than editing them.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Selection
{
    public sealed class GraphSelectionInfo
    {
        private readonly IGraph _graph;
        public IGraph Graph => _graph;

        private IReadOnlyCollection<int> _vertexIds;
        public IReadOnlyCollection<int> VertexIds
        {
            get => _vertexIds;
            private set => _vertexIds = value;
        }

        private IReadOnlyCollection<int> _edgeIds;
        public IReadOnlyCollection<int> ConnectionEdges
        {
            get => _edgeIds;
            private set => _edgeIds = value;
        }

        public GraphSelectionInfo(IGraph graph, IReadOnlyCollection<int> vertexIds, IReadOnlyCollection<int> connectionEdges)
        {
            _graph = graph;
            VertexIds = vertexIds;
            ConnectionEdges = connectionEdges;
        }

        /// <summary>
        /// Original order and duplicates survive, and ids are only ever removed. Example: vertices
        /// {1, 2, 5} against graph nodes {1, 5, 7} become {1, 5}.
        /// </summary>
        public void Synchronize()
        {
            var verticesIds = Graph.Nodes.Select(vertex => vertex.Id).ToHashSet();
            var actualVertices = VertexIds.Where(verticesIds.Contains).ToList();
            VertexIds = actualVertices;

            var connectionEdgesIds = Graph.Edges.Select(edge => edge.Id).ToHashSet();
            var actualEdges = ConnectionEdges.Where(connectionEdgesIds.Contains).ToList();
            ConnectionEdges = actualEdges;
        }
    }
}
