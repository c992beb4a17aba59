using System;
using System.ComponentModel;
using EvidenceCenter.Ui.WPF.Localization;

/// <summary>
/// Localized version of <c>DescriptionAttribute</c> with a custom namespace for translations.
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
public class LDescriptionAttribute : DescriptionAttribute
{
    /// <summary>
    /// Flag is used to localize the value just once.
    /// </summary>
    private bool localized;

    /// <summary>
    /// Initializes a new instance of the <see cref="LDescriptionAttribute"/> class.
    /// </summary>
    /// <param name="text">The text.</param>
    public LDescriptionAttribute(string text) : base(text)
    {
        // The prefix is added lazily on first read, not here, so a freshly built attribute still
        // holds the bare text.
        localized = false;
    }

    /// <summary>
    /// Gets the description stored in this attribute with an additional namespace prefix.
    /// </summary>
    /// <value>The description.</value>
    public override string Description
    {
        get
        {
            if (!localized)
            {
                localized = true;
                // Prefixing once turns "Size" into "Properties_Terms_Size"; without the flag each
                // read would stack another prefix.
                DescriptionValue = $"{LocalizationHelper.PropertiesTermsPrefix}{DescriptionValue}";
            }

            // Returns the prefixed key, not a translation; the lookup happens wherever this key is
            // resolved.
            return base.Description;
        }
    }
}
