/// <summary>
/// Disk image source tied to a volume and partitions, with editable offset, size, comment, label
/// and priority.
/// </summary>
public interface IDiskImageSource : IKeyAbstraction
{
	VolumeKind Mode { get; }
	IVolume Volume { get; }
	IVolumeInfo2 Partition { get; }
	IPartition Source { get; }
	string Title { get; }
	long Offset { get; set; }
	long Size { get; set; }
	string Comment { get; set; }
	string Label { get; set; }
	int Priority { get; set; }
}
