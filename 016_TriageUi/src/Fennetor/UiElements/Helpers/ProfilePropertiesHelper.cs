using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvidenceCenter.Ui.WPF.Localization.Locale;

namespace Fennetor.UiElements.Helpers
{
    /// <summary>
    /// The properties a property grid shows for a found profile: its name, path, hash, when it was
    /// added and its kind. Each one reads the profile it was made for, whatever object the grid
    /// asks with, and none can be changed.
    /// </summary>
    public static class ProfilePropertiesHelper
    {
        public static IEnumerable<PropertyDescriptor> GetProperties(IProfile profile)
        {
            yield return new ProfileValueDescriptor(PropertiesTerms.DisplayName, typeof(string), () => profile.DisplayName);
            yield return new ProfileValueDescriptor(nameof(profile.Path), typeof(string), () => profile.Path);
            yield return new ProfileValueDescriptor(nameof(profile.Hash), typeof(string), () => profile.Hash);
            yield return new ProfileValueDescriptor(nameof(profile.AddedAt), typeof(DateTime), () => profile.AddedAt);
            yield return new ProfileValueDescriptor(nameof(profile.ProfileType), typeof(Fennetor.Core.DataModel.Profile.ProfileType), () => profile.ProfileType);
        }

        private sealed class ProfileValueDescriptor : PropertyDescriptor
        {
            private readonly Type _propertyType;
            private readonly Func<object> _read;

            public ProfileValueDescriptor(string name, Type propertyType, Func<object> read) : base(name, null)
            {
                _propertyType = propertyType;
                _read = read;
            }

            public override Type ComponentType => typeof(object);

            public override bool IsReadOnly => true;

            public override Type PropertyType => _propertyType;

            public override bool CanResetValue(object component) => false;

            public override object GetValue(object component) => _read();

            public override void ResetValue(object component) => throw new NotSupportedException();

            public override void SetValue(object component, object value) => throw new NotSupportedException();

            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
