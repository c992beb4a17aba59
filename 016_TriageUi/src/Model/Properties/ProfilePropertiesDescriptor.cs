/*
 * Presents a profile's properties to property grids by replacing the descriptors the type
 * descriptor would build with those ProfilePropertiesHelper returns for the stored profile.
 */
using System.ComponentModel;
using System.Collections.Generic;
using Fennetor.UiElements.Helpers;

namespace Triage.Ui.Model.Properties;

internal sealed class ProfilePropertiesDescriptor : DynamicTypeDescriptor
{
    private readonly IProfile _profile;

    public ProfilePropertiesDescriptor(IProfile profile)
    {
        _profile = profile;
    }

    protected override IEnumerable<PropertyDescriptor> GetVisibleProperties(IEnumerable<PropertyDescriptor> propertiesBuildByTypeDescriptor)
    {
        return ProfilePropertiesHelper.GetProperties(_profile);
    }
}
