using EvidenceCenter.Ui.Controller;

/// <summary>
/// One tool page in the item properties panel.
/// </summary>
public interface IPropertiesToolsPageViewModel
{
  ViewType ViewType { get; }

  string Title { get; set; }

  /// <summary>
  /// Some tools use properties to open then. ViewerGrid for example.
  /// In other cases they just show all packages of all types.
  /// </summary>
  bool HasData { get; set; }

  /// <summary>
  /// Settable per page, so each tool decides whether a large viewer is offered.
  /// </summary>
  bool CanOpenLargeViewer { get; set; }
}
