/// <summary>
/// Stored range record with start and end offsets, length, flags and kind.
/// </summary>
public interface IByteRange : IDbRecord, IRangeRecord
{
	int StartOffset { get; }
	int EndOffset { get; }
	int Length { get; }
	int Flags { get; }
	KeyAbstractionType Kind { get; }
}
