/// <summary>
/// Case item summary: kind, index, name, and 64-bit size and offset.
/// </summary>
public interface ICaseItemInfo
{
	KeyAbstractionType Kind { get; }
	int Index { get; }
	string Name { get; }
	long Size { get; }
	long Offset { get; }
}
