/*
 * Extends the properties view with view-model state: whether there is data to show, the selected
 * page index, the tool page models and a property grid model. InitializeTools sets these up and
 * can include or leave out the properties tab.
 */
using System.Collections.Generic;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemProperties;

public interface IItemPropertiesViewModel : IItemPropertiesView
{
  bool HasDataToShow { get; set;}

  int SelectedPageIndex { get; set; }

  IList<IPropertiesToolsPageViewModel> ToolPagesViewModels { get; set; }

  IPropertyGridViewModel PropertyGridViewModel { get; set; }

  void InitializeTools(bool includePropertyTab);
}
