// ReSharper disable once CheckNamespace

namespace System.Diagnostics.CodeAnalysis
{
  /// <summary>Specifies that an output is not <see langword="null"/> even if the corresponding type allows it.</summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue, Inherited = false)]
  internal sealed class NotNullAttribute : Attribute { }

  
  /// <summary>Specifies that the output will not be <see langword="null"/> even if the corresponding type allows it.</summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = true, Inherited = false)]
  internal sealed class NotNullIfNotNullAttribute : Attribute
  {
    /// <summary>Initializes the attribute.</summary>
    /// <param name="parameterName">The parameter name used to decide if the Result is <see langword="null"/> or not.</param>
    public NotNullIfNotNullAttribute(string parameterName)
    {
      // This must match a parameter name of the annotated member. The result is not null whenever
      // that argument is not null.
      ParameterName = parameterName;
    }

    /// <summary>Name of the parameter that sources its <see langword="null"/>ness to the annotated attribute</summary>
    public string ParameterName { get; }
  }
}
