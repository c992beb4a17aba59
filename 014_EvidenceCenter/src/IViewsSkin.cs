using System.Drawing;

/// <summary>
/// Icons for the dock views and images for the filter buttons.
/// </summary>
public interface IViewsSkin
{
  /// <summary>
  ///  Gets or sets the task manager icon to be displayed in views with a TaskManager.
  /// </summary>
  Icon TaskManagerIcon { get; set; }

  /// <summary>
  ///  Gets or sets the thumbnail viewer icon to be displayed in views with a ThumbnailViewer.
  /// </summary>
  Icon ThumbnailViewerIcon { get; set; }

  /// <summary>
  ///  Gets or sets the hex view icon to be displayed in views with a HexView.
  /// </summary>
  Icon HexViewIcon { get; set; }

  /// <summary>
  ///  Gets or sets the item properties icon.
  /// </summary>
  Icon ItemPropertiesIcon { get; set; }

  /// <summary>
  /// Gets or sets the web browser control icon.
  /// </summary>
  Icon WebBrowserControlIcon { get; set; }

  /// <summary>
  /// Gets or sets the search results icon.
  /// </summary>
  Icon SearchResultsIcon { get; set; }

  /// <summary>
  /// Gets or sets the profile properties icon.
  /// </summary>
  Icon ProfilePropertiesIcon { get; set; }

  /// <summary>
  /// Gets or sets the bookmark properties icon.
  /// </summary>
  Icon BookmarkPropertiesIcon { get; set; }

  /// <summary>
  /// Gets or sets the case explorer icon (the partitions list).
  /// </summary>
  Icon CaseExplorerIcon { get; set; }

  /// <summary>
  /// Gets or sets the default icon.
  /// </summary>
  Icon DefaultIcon { get; set; }

  /// <summary>
  /// Icon for "New filter" button
  /// </summary>
  Image AddFilterIcon { get; set; }

  /// <summary>
  /// Icon for "Clear filter" button
  /// </summary>
  Image ClearFilterIcon { get; set; }

  /// <summary>
  /// Icon for "Edit filter" button
  /// </summary>
  Image EditFilterIcon { get; set; }

  /// <summary>
  /// Name of the active theme.
  /// </summary>
  string ThemeName { get; set; }
}
