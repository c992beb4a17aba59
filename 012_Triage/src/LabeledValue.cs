/// <summary>
/// One label/value line of a report's document information.
/// </summary>
public sealed class LabeledValue
{
	public readonly string Label;

	public readonly string Value;

	public LabeledValue(string label, string value)
	{
		Label = label;
		Value = value;
	}
}
