/*
 * A RadioButton subclass, so buttons sharing a group stay mutually exclusive. It adds Text,
 * Subtext and a geometry group for its template to show. The static constructor points
 * DefaultStyleKey at this type, so WPF looks up a default style keyed by EnhancedToggleButton
 * instead of RadioButton's.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Fennetor.Ui.Localization.View.ToggleButtons
{
    public class EnhancedToggleButton : RadioButton
    {
        static EnhancedToggleButton()
        {
            // _ctrlType is declared further down, but C# runs static field initializers before the
            // static constructor body, so it is already assigned here.
            DefaultStyleKeyProperty.OverrideMetadata(_ctrlType, new FrameworkPropertyMetadata(_ctrlType));
        }

        public EnhancedToggleButton()
        {
            // A null local value matches the default, but it takes precedence over any style
            // setter for Subtext.
            Subtext = null;
        }


        private static readonly Type _ctrlType = typeof (EnhancedToggleButton);
        /// <summary>
        /// These are registered without metadata, so each defaults to null.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof (string),
            typeof (EnhancedToggleButton));

        public static readonly DependencyProperty SubtextProperty = DependencyProperty.Register("Subtext",
            typeof (string), typeof (EnhancedToggleButton));

        public static readonly DependencyProperty GeometryPathProperty = DependencyProperty.Register("GeometryPath",
            typeof (GeometryGroup), typeof (EnhancedToggleButton));

        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Subtext
        {
            get { return (string) GetValue(SubtextProperty); }
            set { SetValue(SubtextProperty, value); }
        }

        public GeometryGroup GeometryPath
        {
            get { return (GeometryGroup) GetValue(GeometryPathProperty); }
            set { SetValue(GeometryPathProperty, value); }
        }
    }
}
