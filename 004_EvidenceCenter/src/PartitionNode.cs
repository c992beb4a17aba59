/*
 * Builds a tree from a volume: each node copies the volume's disks and builds one child node for
 * each volume that Parents() returns.
 */
using System.Collections.Generic;
using System;

public class PartitionNode
    {
        public readonly IReadOnlyList<IDisk> Partitions;
        public readonly IReadOnlyList<Tuple<IVolume, PartitionNode>> Children;

        public PartitionNode(IVolume volume)
        {
            Partitions = new List<IDisk>(volume.Disks());
            var c = new List<Tuple<IVolume, PartitionNode>>();
            foreach (var child in volume.Parents())
            {
                // Pairs each volume with its own subtree.
                c.Add(Tuple.Create(child, new PartitionNode(child)));
            }
            Children = c;
        }
    }
