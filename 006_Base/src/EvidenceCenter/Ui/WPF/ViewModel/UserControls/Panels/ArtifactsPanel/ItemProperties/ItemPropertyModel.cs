/*
 * Holds one row of an item property list for data binding: a name made of text segments, each
 * paired with a flag, plus a value and category flags. A category row owns child rows in
 * Properties, and toggling its IsExpanded sets each child's IsVisible to match, which hides or
 * shows them.
 */
namespace EvidenceCenter.Ui.WPF.ViewModel.UserControls.Panels.ArtifactsPanel.ItemProperties;

using System;
using System.Collections.Generic;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

public class ItemPropertyModel : NotifyPropertyChangedBase
{
    private IReadOnlyCollection<Tuple<string, bool>> _name;
    public IReadOnlyCollection<Tuple<string, bool>> Name { get => _name; set => SetAndNotify(ref _name, value); }

    private string _value;
    public string Value { get => _value; set => SetAndNotify(ref _value, value); }

    private string _category;
    public string CategoryName { get => _category; set => _category = value; }

    private bool _isVisible;
    public bool IsVisible { get => _isVisible; set => SetAndNotify(ref _isVisible, value); }

    private bool _isCategory;

    public bool IsCategory { get => _isCategory; set => SetAndNotify(ref _isCategory, value); }

    private bool _isExpanded = true;
    public bool IsExpanded
    {
        get => _isExpanded;
        set
        {
            // Returns early when SetAndNotify returns false, so children are only updated after a
            // reported change.
            if (!SetAndNotify(ref _isExpanded, value))
                return;

            // Properties may be null, for example on non-category rows.
            if (Properties is not null)
                foreach (var property in Properties)
                    property.IsVisible = value;
        }
    }

    private List<ItemPropertyModel> _properties;
    public List<ItemPropertyModel> Properties { get => _properties; set => _properties = value; }
}
