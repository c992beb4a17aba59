/// <summary>
/// Any item that exposes a text label.
/// </summary>
public interface ILabeledItem
{
	string Label { get; }
}
