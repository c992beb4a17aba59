/// <summary>
/// How a registry value cell keeps its data: the high word of the cell's data size, whose top bit
/// tells that the data is held in the cell itself rather than at the data offset.
/// </summary>
public enum RecordMode : ushort
{
}
