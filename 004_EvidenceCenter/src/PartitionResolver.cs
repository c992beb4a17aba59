/*
 * Extension method that picks a profile's byte source. It prefers the partition's snapshot, then
 * the volume partition.
 */
using System.Runtime.CompilerServices;
using Fennetor.IO;

public static class PartitionResolver
{
    public static IByteProvider GetByteProvider(this IProfile P)
    {
        var Pt = P.Partition;
        if (Pt != null)
        {
            var Sn = Pt.Snapshot;
            if (Sn != null) return Sn.GetByteProvider();
        }

        var Vp = P.VolumePartition;
        if (Vp != null) return Vp.ByteProvider();

        // Reached when there is no snapshot and no volume partition, so reads fall back to the
        // whole disk.
        return P.Disk.Bytes();
    }
}
