using System;
using System.ComponentModel;

/// <summary>
/// Localized version of <c>CategoryAttribute</c> with a custom namespace for translations.
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
public class LCategoryAttribute : CategoryAttribute
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LCategoryAttribute"/> class.
    /// </summary>
    /// <param name="name">The name of the category.</param>
    public LCategoryAttribute(string name) : base(name)
    {
    }

    /// <summary>
    /// Overrides the protected method <c>CategoryAttribute.GetLocalizedString(string)</c> with custom behavior to make sure it doesn't attempt to get the built-in framework translation.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    protected override string? GetLocalizedString(string? value)
    {
        // Returning the name unchanged keeps the framework from swapping in its own translation
        // for built-in names such as "Misc", so the category stays a raw key for this
        // application's lookup.
        return value;
    }
}
