namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// Specifies that the output will be non-<see langword="null" /> if the named parameter is non-<see langword="null" />.
    /// </summary>
    [AttributeUsage(
    AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue,
    AllowMultiple = true,
    Inherited = false)]
    internal sealed class NotNullIfNotNullAttribute : Attribute
    {
        /// <summary>
        /// Holds the name of the parameter whose non-null value makes the marked output non-null.
        /// Declared locally as internal because this framework target lacks the attribute, and
        /// nullable analysis matches it by full name.
        /// </summary>
        private readonly string _parameterName;

        /// <summary>
        /// Gets the associated parameter name.
        /// </summary>
        public string ParameterName => _parameterName;

        /// <summary>
        /// Initializes the attribute with the associated parameter name.
        /// </summary>
        /// <param name="parameterName">The associated parameter name.  The output will be non-<see langword="null" />
        /// if the argument to the parameter specified is non-<see langword="null" />.</param>
        public NotNullIfNotNullAttribute(string parameterName) => _parameterName = parameterName;
    }
}
