using System;
using System.ComponentModel;

/// <summary>
/// Wrapper for properties built with <see cref="TypeDescriptor"/>.
/// </summary>
public class DynamicPropertyDescriptor : PropertyDescriptor
{
    /// <summary>
    /// Null when built with the category, name, description and value constructor, which makes the
    /// descriptor a fixed read-only value.
    /// </summary>
    private readonly PropertyDescriptor basePropertyDescriptor;

    private readonly string category;

    private readonly string description;

    private readonly object value;

    /// <summary>
    /// Initializes a new instance of the <see cref="DynamicPropertyDescriptor"/> class.
    /// </summary>
    /// <param name="displayName">The display name.</param>
    /// <param name="basePropertyDescriptor">The base property descriptor.</param>
    public DynamicPropertyDescriptor(string displayName, PropertyDescriptor basePropertyDescriptor) :
        base(basePropertyDescriptor)
    {
        this.basePropertyDescriptor = basePropertyDescriptor;
        // DisplayName is get-only, so it can be set only in constructors and overrides what the
        // base descriptor reports.
        DisplayName = displayName;
    }

    /// <summary>
    /// Infrastructure. Initializes a new instance of the <see cref="DynamicPropertyDescriptor"/> class.
    /// </summary>
    /// <param name="category">The category.</param>
    /// <param name="displayName">The display name.</param>
    /// <param name="description">The description.</param>
    /// <param name="value">The value.</param>
    public DynamicPropertyDescriptor(string category, string displayName, string description, object value) : base(displayName, new Attribute[0])
    {
        this.category = category;
        DisplayName = displayName;
        this.description = description;
        this.value = value;
    }

    /// <inheritdoc/>
    public override bool CanResetValue(object component)
    {
        // No base descriptor means nothing can be reset.
        return basePropertyDescriptor != null && basePropertyDescriptor.CanResetValue(component);
    }

    /// <inheritdoc/>
    public override Type ComponentType => basePropertyDescriptor?.ComponentType ?? typeof(object);

    /// <inheritdoc/>
    public override object GetValue(object component)
    {
        if (basePropertyDescriptor == null)
        {
            return value;
        }

        return basePropertyDescriptor.GetValue(component);
    }

    /// <inheritdoc/>
    public override string? Description
    {
        get
        {
            // A wrapped descriptor supplies its own description; a fixed value uses the stored
            // one.
            var s = basePropertyDescriptor != null ? basePropertyDescriptor.Description : description;

            // A description equal to the display name is dropped so the grid does not show the
            // same text twice.
            if (s is { } && s.Equals(DisplayName))
            {
                return null;
            }

            return s;
        }
    }

    /// <inheritdoc/>
    public override string? Category => basePropertyDescriptor == null
        ? category
        : basePropertyDescriptor.Category;

    /// <inheritdoc/>
    public override string DisplayName { get; }

    /// <inheritdoc/>
    public override bool IsReadOnly => basePropertyDescriptor == null || basePropertyDescriptor.IsReadOnly;

    /// <summary>
    /// <see cref="PropertyDescriptor.PropertyType"/>.
    /// </summary>
    public override Type PropertyType => basePropertyDescriptor?.PropertyType ?? typeof(string);

    /// <inheritdoc/>
    public override void ResetValue(object component)
    {
        // Does nothing for a fixed-value descriptor.
        basePropertyDescriptor?.ResetValue(component);
    }

    /// <inheritdoc/>
    public override bool ShouldSerializeValue(object component)
    {
        // Always false, so no value is ever treated as changed from its default.
        return false;
    }

    /// <inheritdoc/>
    public override void SetValue(object component, object value)
    {
        // Writes are ignored when there is no base descriptor, matching IsReadOnly being true.
        basePropertyDescriptor?.SetValue(component, value);
    }
}
