using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace Fennetor.Ui.Localization.Extensions
{
    /// <summary>
    /// Behaviour invokes bring into view maually when selecting each listview itemi
    /// instead of doing that through native RequestBringIntoView event.
    /// </summary>
    public class ManualBringIntoViewListViewItemBehavior : Behavior<ListViewItem>
    {
        /// <summary>
        /// With the default of false, every native RequestBringIntoView from the item is marked handled,
        /// so no enclosing scroll viewer scrolls to it.
        /// </summary>
        public static readonly DependencyProperty IsBringIntoViewEnabledProperty = DependencyProperty.Register(
            "IsBringIntoViewEnabled", typeof(bool), typeof(ManualBringIntoViewListViewItemBehavior));

        public bool IsBringIntoViewEnabled
        {
            get => (bool) GetValue(IsBringIntoViewEnabledProperty);
            set => SetValue(IsBringIntoViewEnabledProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Selected += OnSelected;
            AssociatedObject.RequestBringIntoView += OnRequestBringIntoView;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Selected -= OnSelected;
            AssociatedObject.RequestBringIntoView -= OnRequestBringIntoView;
        }

        /// <summary>
        /// BringIntoView raises RequestBringIntoView on this same item. That request therefore also
        /// passes through OnRequestBringIntoView, which lets it through.
        /// </summary>
        private static void OnSelected(object sender, RoutedEventArgs e)
        {
            _isManualRequest = true;
            try
            {
                ((ListViewItem) sender).BringIntoView();
            }
            finally
            {
                _isManualRequest = false;
            }
        }

        [System.ThreadStatic]
        private static bool _isManualRequest;

        private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Marking the request handled stops it from bubbling to the scroll viewer that would
            // perform the scroll.
            if (!IsBringIntoViewEnabled && !_isManualRequest)
            {
                e.Handled = true;
            }
        }
    }
}
