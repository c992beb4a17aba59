using System;
using System.ComponentModel;
using EvidenceCenter.Ui.WPF.Localization;

/// <summary>
/// Localized version of <c>DisplayNameAttribute</c> with a custom namespace for translations.
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
public class LDisplayNameAttribute : DisplayNameAttribute
{
    /// <summary>
    /// Flag is used to localize the value just once.
    /// </summary>
    private bool localized;

    /// <summary>
    /// Initializes a new instance of the <see cref="LDisplayNameAttribute"/> class.
    /// </summary>
    /// <param name="text">The display name.</param>
    public LDisplayNameAttribute(string text) : base(text)
    {
        // Like the description attribute, the prefix is applied lazily on the first DisplayName
        // read.
        localized = false;
    }

    /// <summary>
    /// Gets the display name stored in this attribute with an additional namespace prefix.
    /// </summary>
    /// <value>The display name.</value>
    public override string DisplayName
    {
        get
        {
            if (!localized)
            {
                localized = true;
                // "Name" becomes "Properties_Terms_Name" once; the flag stops
                // "Properties_Terms_Properties_Terms_Name" on later reads.
                DisplayNameValue = $"{LocalizationHelper.PropertiesTermsPrefix}{DisplayNameValue}";
            }

            // This is the prefixed key, not translated text.
            return DisplayNameValue;
        }
    }
}
