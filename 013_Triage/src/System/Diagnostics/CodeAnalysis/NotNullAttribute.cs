namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// Specifies that an output is not <see langword="null" /> even if the corresponding type allows it.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue,
        Inherited = false)]
    internal sealed class NotNullAttribute : Attribute
    {
    }
}
