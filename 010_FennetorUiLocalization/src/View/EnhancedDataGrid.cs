/*
 * Adds a bindable SetColumns property to DataGrid, whose own Columns collection is read-only and
 * can't be bound. When a new collection is assigned, the change callback clears the grid's columns
 * and copies in each column from the new collection, in order. The two empty ObservableCollection
 * subclasses give row and column collections non-generic names.
 */
using Fennetor.Ui.Localization.Helpers;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Fennetor.Ui.Localization.View
{
    public class EnhancedDataGrid : DataGrid
    {
        /// <summary>
        /// The default collection is one instance shared by every grid that never sets the
        /// property. The callback subscribes to no CollectionChanged event, so only replacing the
        /// whole collection updates the grid; adding to the current collection does not.
        /// </summary>
        public static DependencyProperty SetColumnsProperty = DependencyProperty.Register(
            "SetColumns", 
            typeof(ObservableCollection<DataGridColumn>),
            typeof(EnhancedDataGrid),
            new FrameworkPropertyMetadata
            {
                DefaultValue = new ObservableCollection<DataGridColumn>(),
                PropertyChangedCallback = new PropertyChangedCallback(SetColumnsChanged),
                AffectsRender = true,
                AffectsMeasure = true,
                AffectsParentMeasure = true,
                IsAnimationProhibited = true,
                DefaultUpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged
            });

        private static void SetColumnsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = (DataGrid)d;
            dataGrid.Columns.Clear();
            // A null new value throws here, and the Add throws for a column that already belongs
            // to another DataGrid.
            foreach (DataGridColumn dataGridColumn in (ObservableCollection<DataGridColumn>)e.NewValue)
            {
                dataGrid.Columns.Add(dataGridColumn);
            }
        }

        
        public ObservableCollection<DataGridColumn> SetColumns
        {
            get => (ObservableCollection<DataGridColumn>)GetValue(SetColumnsProperty);
            set => SetValue(SetColumnsProperty, value); // columns is the name of the list which you will bind to in your xaml
        }
    }

    public class DataGridRowsCollection : ObservableCollection<DataGridRow>
    {

    }

    public class DataGridColumnsCollection : ObservableCollection<DataGridColumn>
    {

    }
}
