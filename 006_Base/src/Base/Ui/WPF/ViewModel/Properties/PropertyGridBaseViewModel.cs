/*
 * Shows the browsable properties of a selected object as a flat list of category header rows and
 * property rows. The list is rebuilt on a background task whenever the selection or the value
 * length limit changes. Rows are preallocated and reused in place, and leftover rows are hidden
 * and cleared rather than removed. Each write to the rows happens under one lock, and only while
 * the object that started the refresh is still the pending one, so a newer selection makes an
 * older refresh stop at its next step. Categories the user collapsed stay collapsed across
 * refreshes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EvidenceCenter.Ui.WPF.Extensions;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.Ui.WPF.ViewModel;
using EvidenceCenter.Ui.WPF.ViewModel.UserControls.Panels.ArtifactsPanel.ItemProperties;
using Fennetor.Ui.Localization.Helpers;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;
using Stylet;
using LocalizationHelper = EvidenceCenter.Ui.WPF.Localization.LocalizationHelper;

namespace Base.Ui.WPF.ViewModel.Properties {
    public class PropertyGridBaseViewModel : ViewModelBase, IPropertyGridBaseViewModel {
        /// <summary>
        /// Number of blank rows created up front so that typical objects fill existing rows;
        /// GetOrAddProperty appends only past this count.
        /// </summary>
        private const int ReservedPropertiesCount = 95;
        public ITaskReporterViewModel TaskReporterViewModel { get; } = null;

        /// <summary>
        /// Lock guarding _pendingObjectWithProperties, the rows of ItemPropertyModels and
        /// _collapsedCategories while the background refresh writes them.
        /// </summary>
        private readonly object _synchronizationContext = new();

        private bool _isUsedAsPropertiesTab;
        public bool IsUsedAsPropertiesTab {
            get => _isUsedAsPropertiesTab;
            set => this.SetAndNotify(ref _isUsedAsPropertiesTab, value);
        }

        public void SetToBeUsedAsPropertiesTab(bool isUsedAsPropertiesTab = false) => IsUsedAsPropertiesTab = isUsedAsPropertiesTab;

        /// <summary>
        /// False while a refresh runs; only the refresh that finishes as the current one sets it
        /// back to true.
        /// </summary>
        private bool _isEnabled = true;
        public bool IsEnabled {
            get => _isEnabled;
            set => this.SetAndNotify(ref _isEnabled, value);
        }

        private object _selectedObject;
        public object SelectedObject {
            get => _selectedObject;
            // Every assignment goes to UpdateData, even the same object again, which is skipped
            // only while a refresh for that object is still pending.
            set {
                _selectedObject = value;

                UpdateData();
            }
        }

        private int _maxPropertyValueLength = MaxPropertyValueLengthDefault;

        private const int MaxPropertyValueLengthDefault = 8192;

        /// <summary>
        /// Negative values are replaced with 0.
        /// </summary>
        public int MaxPropertyValueLength {
            get => _maxPropertyValueLength;
            // Changing the limit re-runs the refresh so the values shown are cut to the new
            // length.
            set {
                if (value == 0 || value < 0)
                    value = 0;

                _maxPropertyValueLength = value;

                UpdateData();
            }
        }

        public PropertyGridBaseViewModel(ITaskReporterViewModel taskReporterViewModel) {
            TaskReporterViewModel = taskReporterViewModel;

            // In design mode five sample rows are shown; at run time the list holds
            // ReservedPropertiesCount blank rows that the first refresh overwrites.
            var allReservedEmptyProperties = Execute.InDesignMode
                                                 ? new List<ItemPropertyModel>
                                                 {
                                                     new() { CategoryName = "Category 1", Name = PreprocessedNamesHelper.GetOrAddPreprocessedName("Name 1"), Value = "Value 1" },
                                                     new() { CategoryName = "Category 2", Name = PreprocessedNamesHelper.GetOrAddPreprocessedName("Name 2"), Value = "Value 5" },
                                                     new() { CategoryName = "Category 1", Name = PreprocessedNamesHelper.GetOrAddPreprocessedName("Name 44"), Value = "Value 3" },
                                                     new() { CategoryName = "Category 1", Name = PreprocessedNamesHelper.GetOrAddPreprocessedName("Name 13"), Value = "Value 2" },
                                                     new() { CategoryName = "Category 3", Name = PreprocessedNamesHelper.GetOrAddPreprocessedName("Name 42"), Value = "Value 7" }
                                                 }
                                                 : Enumerable.Range(0, ReservedPropertiesCount).Select(i => new ItemPropertyModel()).ToList();

            ItemPropertyModels = allReservedEmptyProperties.ToSynchronizedObservable();
        }

        private SynchronizedObservableCollection<ItemPropertyModel> _itemPropertyModels;
        public SynchronizedObservableCollection<ItemPropertyModel> ItemPropertyModels {
            get => _itemPropertyModels;
            set => this.SetAndNotifyWithSync(ref _itemPropertyModels, value);
        }

        private ItemPropertyModel _selectedProperty;
        public ItemPropertyModel SelectedProperty {
            get => _selectedProperty;
            set => this.SetAndNotify(ref _selectedProperty, value);
        }

        /// <summary>
        /// The object whose refresh is in progress, compared by reference to tell whether a running
        /// refresh is still current.
        /// </summary>
        private object _pendingObjectWithProperties;

        /// <summary>
        /// Marks a finished refresh; unlike null it never equals a selection, so a later null
        /// selection still clears the rows.
        /// </summary>
        private static readonly object NoPendingObject = new();

        /// <summary>
        /// Returns true without running the operation when another selection has replaced the one
        /// this refresh started for; otherwise it runs the operation inside the lock and returns
        /// false, so callers leave the task on true.
        /// </summary>
        private bool InvokeSynchronizedTrueForExit(object selectedObjectLocal, Action operation) {
            lock (_synchronizationContext) {
                if (_pendingObjectWithProperties != selectedObjectLocal) {
                    return true;
                }

                operation();

                return false;
            }
        }

        /// <summary>
        /// Shared empty result used for a null selection.
        /// </summary>
        private static readonly IReadOnlyList<ItemPropertyModel> EmptyProperties = new ItemPropertyModel[0];

        private void UpdateData() {
            // Copied once so the task works on one object even if SelectedObject changes
            // meanwhile.
            var selectedObjectLocal = _selectedObject;

            // Exchange publishes the new pending object atomically and returns the previous one;
            // if that was already this object, a refresh for it is running and no second task
            // starts.
            if (Interlocked.Exchange(ref _pendingObjectWithProperties, selectedObjectLocal) == selectedObjectLocal) {
                return;
            }

            IsEnabled = false;

            Task.Run(() => {
                var selectedPropertyLocal = SelectedProperty;
                // The selection is cleared at the end unless one of the new properties equals it.
                var resetSelectedProperty = selectedPropertyLocal != null;

                var extractedProperties = selectedObjectLocal is null
                                              ? EmptyProperties
                                              : SafeExecutor.Execute<IReadOnlyList<ItemPropertyModel>>(() => {
                                                    var properties = ExtractProperties(selectedObjectLocal);

                                                    // The Select runs its side effect during ToList
                                                    // below. So after extraction resetSelectedProperty
                                                    // is false when any extracted property Equals the
                                                    // old selection; for example, a match on the second
                                                    // property keeps the selection.
                                                    if (resetSelectedProperty) {
                                                        properties = properties.Select(property => {
                                                            resetSelectedProperty &= !selectedPropertyLocal.Equals(property);

                                                            return property;
                                                        });
                                                    }

                                                    // ExtractProperties yields lazily, so the descriptor
                                                    // reads, and any exception from them, happen here
                                                    // inside the SafeExecutor.Execute call.
                                                    return properties.ToList();
                                                }, EmptyProperties, null, null);

                // Before the rows are overwritten, the expansion state of each visible header is
                // saved, so a collapsed category stays collapsed when the new object has it too.
                if (InvokeSynchronizedTrueForExit(selectedObjectLocal, () => {
                        foreach (var category in ItemPropertyModels.Where(property => property.IsCategory && property.IsVisible)) {
                            var categoryName = category.Name;

                            if (!category.IsExpanded) {
                                _collapsedCategories.Add(categoryName);
                            }
                            else {
                                _collapsedCategories.Remove(categoryName);
                            }
                        }
                    })) {
                    return;
                }

                // Next row slot to fill; headers and properties share this one index.
                var i = 0;

                // GroupBy keeps the order in which categories first appear. For category A with
                // two properties and B with one, slot 0 is header A, 1 and 2 its properties, 3
                // header B, 4 its property, and i ends at 5.
                var orderedCategories = extractedProperties.GroupBy(property => property.CategoryName);

                using (var propertiesInCategoryEnumerator = orderedCategories.GetEnumerator()) {
                    while (propertiesInCategoryEnumerator.MoveNext()) {
                        var currentCategory = propertiesInCategoryEnumerator.Current;

                        var isCategoryExpanded = true;
                        var category = new ItemPropertyModel
                                       {
                                           Name = PreprocessedNamesHelper.GetOrAddPreprocessedName(currentCategory.Key)
                                       };

                        var propertiesInCategory = new List<ItemPropertyModel>();

                        // Each row is written under its own lock acquisition, so a newer selection
                        // can stop this refresh between any two rows.
                        if (InvokeSynchronizedTrueForExit(selectedObjectLocal, () => {
                                isCategoryExpanded = !_collapsedCategories.Contains(category.Name);

                                // GetOrAddProperty returns the row that stays in the collection,
                                // reused or appended, so the flags go on that row rather than on
                                // the temporary model.
                                category = GetOrAddProperty(category, i);

                                category.IsCategory = true;
                                category.IsExpanded = isCategoryExpanded;
                                // The header keeps the list of its property rows, which the loop
                                // below fills.
                                category.Properties = propertiesInCategory;
                                category.IsVisible = true;
                            })) {
                            return;
                        }

                        ++i;

                        using (var propertiesInCategoryDataEnumerator = currentCategory.GetEnumerator()) {
                            while (propertiesInCategoryDataEnumerator.MoveNext()) {
                                var newProperty = propertiesInCategoryDataEnumerator.Current;

                                if (InvokeSynchronizedTrueForExit(selectedObjectLocal, () => {

                                        var property = GetOrAddProperty(newProperty, i);

                                        property.IsCategory = false;
                                        // Properties of a collapsed category are still written but
                                        // hidden.
                                        property.IsVisible = isCategoryExpanded;

                                        category.Properties.Add(property);
                                    })) {
                                    return;
                                }

                                ++i;
                            }
                        }
                    }
                }

                // Rows past the last one written are hidden and emptied but stay in the
                // collection, keeping their slots for later objects.
                if (InvokeSynchronizedTrueForExit(selectedObjectLocal, () => {
                        for (; i < ItemPropertyModels.Count; ++i) {
                            var property = ItemPropertyModels[i];

                            property.IsVisible = false;
                            property.Name = null;
                            property.Value = null;
                        }
                    })) {
                    return;
                }

                // A refresh that was replaced never reaches this step, leaving IsEnabled false for
                // the newer refresh to restore.
                InvokeSynchronizedTrueForExit(selectedObjectLocal, () => {
                    if (resetSelectedProperty) {
                        SelectedProperty = null;
                    }

                    IsEnabled = true;

                    _pendingObjectWithProperties = NoPendingObject;
                });
            });
        }

        /// <summary>
        /// Reuses the elements of <see cref="ItemPropertyModels"/> instead of replacing them.
        /// </summary>
        private ItemPropertyModel GetOrAddProperty(ItemPropertyModel newProperty, int index) {
            ItemPropertyModel resultItemPropertyModel;

            var propertiesCount = ItemPropertyModels.Count;
            ItemPropertyModel property = null;


            // Below Count, the name, value and category are copied into the existing row;
            // otherwise the given model itself is appended. UpdateData passes consecutive indexes
            // from 0, so an index never lies beyond Count and an append lands exactly at index.
            if (index < propertiesCount) {
                property = ItemPropertyModels[index];

                property.Name = newProperty.Name;
                property.Value = newProperty.Value;
                property.CategoryName = newProperty.CategoryName;

                resultItemPropertyModel = property;
            }
            else {
                ItemPropertyModels.Add(newProperty);

                resultItemPropertyModel = newProperty;
            }

            return resultItemPropertyModel;
        }

        private IEnumerable<ItemPropertyModel> ExtractProperties(object item) {
            // One model per browsable descriptor, yielded lazily in descriptor order.
            foreach (PropertyDescriptor propertyDescriptor in LocalizationHelper.GetBrowsableProperties(item)) {
                yield return ExtractPropertyData(propertyDescriptor, item);
            }
        }

        private ItemPropertyModel ExtractPropertyData(PropertyDescriptor propertyDescriptor, object item) {
            var result = new ItemPropertyModel {
                Name = PreprocessedNamesHelper.GetOrAddPreprocessedName(propertyDescriptor.DisplayName),
                Value = ExtractPropertyValue(propertyDescriptor, item),
                CategoryName = LocalizationHelper.ExtractPropertyCategory(propertyDescriptor)
            };

            return result;
        }

        /// <summary>
        /// Holds the names of collapsed category headers, matched by the HashSet default equality
        /// of those name objects.
        /// </summary>
        private readonly ISet<IReadOnlyCollection<Tuple<string, bool>>> _collapsedCategories = new HashSet<IReadOnlyCollection<Tuple<string, bool>>>();

        private string ExtractPropertyValue(PropertyDescriptor propertyDescriptor, object item) {
            string result;

            var value = propertyDescriptor.GetValue(item);
            // A null value and a null ToString result both become an empty string.
            if (value == null) {
                result = string.Empty;
            }
            else {
                result = value.ToString() ?? string.Empty;
            }

            // Longer values are cut to the limit: with the default 8192, a 10000 character value
            // keeps its first 8192 characters, and a limit of 0 yields an empty string.
            if (result.Length <= MaxPropertyValueLength)
                return result;

            return result.Substring(0, MaxPropertyValueLength);
        }
    }
}
