/*
 * Packs a multi-binding's values into a ResultOfSelectionConversion: the first value becomes the
 * item collection and the second the selected item, while SingleSelection keeps its default.
 * Conversion is one-way, and ConvertBack throws.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace Base.Ui.WPF.Extensions
{
    public class ResultOfSelectionConversion
    {
        /// <summary>
        /// Defaults to true, and the converter never sets it, so results report single selection
        /// unless a caller changes it.
        /// </summary>
        private bool singleSelection = true;
        public bool SingleSelection { 
            get => singleSelection; 
            set => singleSelection = value; 
        }

        private ItemCollection items;
        public ItemCollection ItemSource
        {
            get => items;
            set => items = value;
        }

        private object selectedItem;
        public object SelectedItem { 
            get => selectedItem;
            set => selectedItem = value;
        }
    }
    public class ParamsForSelectionMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object data;
            try
            {
                // A non-null first value that is not an ItemCollection, or fewer than two values,
                // throws inside the try, and the converter then returns null.
                data =  new ResultOfSelectionConversion()
                {
                    ItemSource = (ItemCollection)values[0],
                    SelectedItem = values[1],                    
                };
            }
            catch
            {
                data = null;
            }
            return data;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
