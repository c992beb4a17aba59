/// <summary>
/// Attribute with no members for properties, fields, parameters and return values; not inherited.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue, Inherited = false)]
internal sealed class NameMarkerAttribute : System.Attribute {
}
