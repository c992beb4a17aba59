/// <summary>
/// A value paired with its runtime type.
/// </summary>
public interface ITypedValue
{
	System.Type ValueType { get; }
	object Value { get; }
}
