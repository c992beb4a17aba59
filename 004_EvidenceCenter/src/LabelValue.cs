/// <summary>
/// Holds a name and a string value; the object constructor stores value.ToString().
/// </summary>
public class LabelValue
{
	public string Name;

	public string Value;

	public LabelValue(string name, string value)
	{
		Name = name;
		Value = value;
	}

	public LabelValue(string name, object value)
	{
		Name = name;
		Value = value.ToString();
	}
}
