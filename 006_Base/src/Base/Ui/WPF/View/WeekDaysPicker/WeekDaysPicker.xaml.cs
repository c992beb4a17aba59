/*
 * Shows one checkable entry per day of the week and keeps it in step with the two-way bindable
 * SelectedDays collection. When the user checks a day, its setter calls UpdateDays, which assigns
 * a fresh collection to SelectedDays. The property callback then pushes the new state back into
 * every entry and raises change notifications. A change made from outside through the binding
 * follows the same callback path, so both directions share one sync routine.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Base.Ui.WPF.View.WeekDaysPicker {
    /// <summary>
    /// Interaction logic for WeekDaysPicker.xaml
    /// </summary>
    public partial class WeekDaysPicker : UserControl {
        /// <summary>
        /// Since <see cref="WeekDaysPicker"/> is used in multiple applications, we don't want to use localized culture.
        /// we want the week days to be in the user's culture.
        /// </summary>
        private static System.Globalization.CultureInfo CurrentCulture => System.Globalization.CultureInfo.DefaultThreadCurrentUICulture;

        /// <summary>
        /// Holds one day's value, its abbreviated name and a callback to the picker that owns it.
        /// </summary>
        private class DayInfo : INotifyPropertyChanged {
            private readonly Action _onCheckedAction;
            public DayInfo(DayOfWeek day, string name, Action onCheckedAction) {
                Day = day;
                Name = name;
                _onCheckedAction = onCheckedAction;
            }
            public DayOfWeek Day { get; }
            public string Name { get; }
            private bool _isChecked;
            public bool IsChecked
            {
                get => _isChecked;
                set
                {
                    // An unchanged value returns early, so no new SelectedDays collection is built
                    // and no callback runs.
                    if (_isChecked == value) return;
                    _isChecked = value;
                    // The setter raises no PropertyChanged itself. The notification comes back
                    // when DaysChangedCallback calls UpdateIsChecked.
                    _onCheckedAction();
                }
            }
            /// <summary>
            /// Writes the field directly, bypassing the setter, so syncing from SelectedDays never
            /// calls UpdateDays again and cannot loop.
            /// </summary>
            public void UpdateIsChecked(bool isChecked) {
                _isChecked = isChecked;
                OnPropertyChanged(nameof(IsChecked));
            }

            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private readonly List<DayInfo> _days;
        private List<DayInfo> DayInfos => _days;

        public static readonly DependencyProperty SelectedDaysProperty = DependencyProperty.Register(
            "SelectedDays", 
            typeof(ObservableCollection<DayOfWeek>), 
            typeof(WeekDaysPicker),
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                DaysChangedCallback
            )
        );
        
        /// <summary>
        /// Runs only when a different collection is assigned. Adding to or removing from the
        /// existing ObservableCollection does not reach this callback.
        /// </summary>
        private static void DaysChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (!(d is WeekDaysPicker picker)) return;
            
            // A null collection unchecks all seven days.
            if (picker.SelectedDays == null) {
                picker.DayInfos.ForEach(dayInfo  => dayInfo.UpdateIsChecked(false));
                return;
            }
            
            // Each day is checked exactly when the collection contains it. Duplicate entries have
            // the same effect as a single one.
            picker.DayInfos.ForEach(dayInfo  => dayInfo.UpdateIsChecked(picker.SelectedDays.Contains(dayInfo.Day)));
        }
        
        public ObservableCollection<DayOfWeek> SelectedDays {
            get => (ObservableCollection<DayOfWeek>) GetValue(SelectedDaysProperty);
            set => SetValue(SelectedDaysProperty, value);
        }

        public WeekDaysPicker() {
            InitializeComponent();
            
            // The DayOfWeek enum order gives seven entries, Sunday to Saturday.
            _days = Enum.GetValues(typeof(DayOfWeek)).OfType<DayOfWeek>()
                .Select(day => new DayInfo(day, CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(day), UpdateDays))
                .ToList();

            Control.ItemsSource = DayInfos;
        }

        /// <summary>
        /// Builds a new collection rather than editing the old one, because only a reference change
        /// fires DaysChangedCallback.
        /// </summary>
        private void UpdateDays() => SelectedDays = new ObservableCollection<DayOfWeek>(
            DayInfos.Where(dayInfo => dayInfo.IsChecked).Select(dayInfo => dayInfo.Day));

        private void AllDaysButtonClick(object sender, RoutedEventArgs e) {
            // Unchecks every day when all are checked, and checks every day otherwise. Each entry
            // that actually changes calls UpdateDays, so going from 2 checked days to 7 assigns
            // SelectedDays five times.
            switch (true) {
                case true when DayInfos.All(day => day.IsChecked):
                    DayInfos.ForEach(dayInfo  => dayInfo.IsChecked = false);
                    break;
                
                default:
                    DayInfos.ForEach(dayInfo  => dayInfo.IsChecked = true);
                    break;
            }
        }
        
        /// <summary>
        /// Checks Monday to Friday and unchecks Saturday and Sunday.
        /// </summary>
        private void WeekDaysButtonClick(object sender, RoutedEventArgs e) => DayInfos.ForEach(dayInfo => {
            switch (dayInfo.Day) {
               case DayOfWeek.Sunday: case DayOfWeek.Saturday:
                    dayInfo.IsChecked = false;
                    break;

                case DayOfWeek.Monday: case DayOfWeek.Tuesday: case DayOfWeek.Wednesday: 
                case DayOfWeek.Thursday: case DayOfWeek.Friday:
                    dayInfo.IsChecked = true;
                    break;
                    
                // Reached only by a DayOfWeek value outside the seven named days.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        });
    }
}
