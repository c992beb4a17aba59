/*
 * Presents an object's own reflected properties to TypeDescriptor consumers, each wrapped in a
 * DynamicPropertyDescriptor whose display name comes from an LDisplayNameAttribute when one is
 * present. Every ICustomTypeDescriptor member except the two GetProperties overloads and
 * GetPropertyOwner forwards to TypeDescriptor for this instance. The property list is built once,
 * on the first GetProperties call, and then cached. Subclasses can prune that list by overriding
 * GetVisibleProperties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

/// <summary>
/// <see cref="ICustomTypeDescriptor"/> implementation that exposes its properties wrapped in <see cref="DynamicPropertyDescriptor"/>.
/// </summary>
public class DynamicTypeDescriptor : ICustomTypeDescriptor
{
    /// <summary>
    /// Null until the first GetProperties call; after that, both overloads return this same
    /// collection.
    /// </summary>
    private PropertyDescriptorCollection dynamicProps;

    /// <inheritdoc/>
    public string GetClassName()
    {
        // Passing true tells TypeDescriptor to skip this type's own ICustomTypeDescriptor
        // implementation, so the call reads reflected metadata instead of calling back into this
        // method.
        return TypeDescriptor.GetClassName(this, true);
    }

    /// <inheritdoc/>
    public AttributeCollection GetAttributes()
    {
        return TypeDescriptor.GetAttributes(this, true);
    }

    /// <inheritdoc/>
    public string GetComponentName()
    {
        return TypeDescriptor.GetComponentName(this, true);
    }

    /// <inheritdoc/>
    public TypeConverter GetConverter()
    {
        return TypeDescriptor.GetConverter(this, true);
    }

    /// <inheritdoc/>
    public EventDescriptor GetDefaultEvent()
    {
        return TypeDescriptor.GetDefaultEvent(this, true);
    }

    /// <inheritdoc/>
    public PropertyDescriptor GetDefaultProperty()
    {
        return TypeDescriptor.GetDefaultProperty(this, true);
    }

    /// <inheritdoc/>
    public object GetEditor(Type editorBaseType)
    {
        return TypeDescriptor.GetEditor(this, editorBaseType, true);
    }

    /// <inheritdoc/>
    public EventDescriptorCollection GetEvents(Attribute[] attributes)
    {
        return TypeDescriptor.GetEvents(this, attributes, true);
    }

    /// <inheritdoc/>
    public EventDescriptorCollection GetEvents()
    {
        return TypeDescriptor.GetEvents(this, true);
    }

    /// <summary>
    /// Can be overridden to filter out properties built by <see cref="TypeDescriptor"/>.
    /// </summary>
    /// <param name="propertiesBuildByTypeDescriptor"></param>
    /// <returns>"An IList of PropertyDescriptor objects that have the specified attributes."</returns>
    protected virtual IEnumerable<PropertyDescriptor> GetVisibleProperties(
        IEnumerable<PropertyDescriptor> propertiesBuildByTypeDescriptor)
    {
        return propertiesBuildByTypeDescriptor;
    }

    private void FillVisibleProperties(Attribute[] attributes)
    {
        // Once filled, the cache is kept, so a later call with different attributes gets the
        // collection built by the first call.
        if (dynamicProps != null)
            return;

        dynamicProps = new PropertyDescriptorCollection(null);

        // A null attribute array selects the overload that applies no attribute filter.
        var fromTypeDescriptor = attributes != null ? TypeDescriptor.GetProperties(this, attributes, true) : TypeDescriptor.GetProperties(this, true);
        var sourceProps = GetVisibleProperties(fromTypeDescriptor.Cast<PropertyDescriptor>());

        foreach (var propertyDescriptor in sourceProps)
        {
            // LDisplayNameAttribute.DisplayName prefixes its text with Properties_Terms_, so
            // [LDisplayName("Size")] yields "Properties_Terms_Size"; without the attribute, the
            // descriptor's own display name is kept.
            var attr = propertyDescriptor.Attributes.OfType<LDisplayNameAttribute>().FirstOrDefault();

            dynamicProps.Add(new DynamicPropertyDescriptor(attr?.DisplayName ?? propertyDescriptor.DisplayName, propertyDescriptor));
        }
    }

    /// <inheritdoc/>
    public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
        FillVisibleProperties(attributes);
        return dynamicProps;
    }

    /// <inheritdoc/>
    public PropertyDescriptorCollection GetProperties()
    {
        FillVisibleProperties(null);
        return dynamicProps;
    }

    /// <inheritdoc/>
    public object GetPropertyOwner(PropertyDescriptor pd)
    {
        // The wrapped descriptors read and write their values on this instance.
        return this;
    }
}
