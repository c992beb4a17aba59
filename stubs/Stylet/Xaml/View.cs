// Stand-in for the Stylet package (not served here): Stylet.Xaml.View, the attached property
// View.Model. Setting it on a host (a ContentControl, or any element whose type names a content
// property) finds the view of the model through the view manager the bootstrapper made, binds it
// to the model and puts it as the host's content; setting it to null empties the host.
// View.ActionTarget, inherited down the element tree (templates included), is the object whose
// methods {s:Action} runs; the view manager sets it to the model on the view it binds.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;

namespace Stylet.Xaml
{
    public static class View
    {
        /// <summary>Set by the bootstrapper when it builds its container.</summary>
        internal static ViewManager ViewManager { get; set; }

        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.RegisterAttached("Model", typeof(object), typeof(View),
                new PropertyMetadata(null, OnModelChanged));

        public static readonly DependencyProperty ActionTargetProperty =
            DependencyProperty.RegisterAttached("ActionTarget", typeof(object), typeof(View),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static object GetActionTarget(DependencyObject obj) => obj.GetValue(ActionTargetProperty);

        public static void SetActionTarget(DependencyObject obj, object value) => obj.SetValue(ActionTargetProperty, value);

        public static object GetModel(DependencyObject obj) => obj.GetValue(ModelProperty);

        public static void SetModel(DependencyObject obj, object value) => obj.SetValue(ModelProperty, value);

        private static void OnModelChanged(DependencyObject host, DependencyPropertyChangedEventArgs e)
        {
            if (ReferenceEquals(e.OldValue, e.NewValue))
                return;
            if (e.NewValue == null)
            {
                SetContentProperty(host, null);
                return;
            }
            if (ViewManager == null)
                throw new InvalidOperationException("View.Model was set before the bootstrapper made its view manager");
            UIElement view = ViewManager.CreateAndBindViewForModelIfNecessary(e.NewValue);
            if (view is Window)
                throw new InvalidOperationException($"The view of {e.NewValue.GetType()} is a Window, which cannot be put inside {host.GetType()}");
            SetContentProperty(host, view);
        }

        private static void SetContentProperty(DependencyObject host, UIElement view)
        {
            if (host is System.Windows.Controls.ContentControl contentControl)
            {
                contentControl.Content = view;
                return;
            }
            var attribute = host.GetType().GetCustomAttribute<ContentPropertyAttribute>(true);
            PropertyInfo property = attribute == null ? null : host.GetType().GetProperty(attribute.Name);
            if (property == null)
                throw new InvalidOperationException($"{host.GetType()} has no content property to put a view in");
            property.SetValue(host, view);
        }
    }
}
