/*
 * Mutable graph node holding its name, ids, centrality, community, contact, position as a float
 * pair and as doubles, merged node ids, graph and tag.
 */
using System.Collections.Generic;

public interface IGraphNode : IKeyAbstraction
{
	Pair<float, float> Location { get; set; }
	string Name { get; set; }
	int NodeId { get; set; }
	int EntityId { get; set; }
	double Centrality { get; set; }
	int CommunityId { get; set; }
	int ContactId { get; set; }
	double X { get; set; }
	double Y { get; set; }
	List<int> AgglomeratedNodes { get; set; }
	IGraph Graph { get; set; }
	object Tag { get; set; }
}
