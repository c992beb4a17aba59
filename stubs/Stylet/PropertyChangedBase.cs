// Stand-in for the Stylet package (not served here): PropertyChangedBase, the INotifyPropertyChanged
// base of screens and models. SetAndNotify stores a changed value and raises PropertyChanged.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Stylet
{
    public abstract class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raises PropertyChanged; a null or empty name means every property changed.</summary>
        protected virtual void NotifyOfPropertyChange([CallerMemberName] string propertyName = "")
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>Raises PropertyChanged for the named property.</summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores value in field and raises PropertyChanged if it differs from the old value;
        /// returns whether it changed.
        /// </summary>
        protected virtual bool SetAndNotify<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            NotifyOfPropertyChange(propertyName);
            return true;
        }
    }
}
