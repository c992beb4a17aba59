/*
 * A browser view that shows geolocation data on a map. It exposes the points and their count,
 * shows profile points at a URL, copies to the clipboard and opens report creation.
 */
using System.Collections.Generic;
using EvidenceCenter.Base.Geolocation;

public interface IMapBrowser : IWebBrowser,IMessageHandlingView
{
  int GeoDataCount { get; }
  IReadOnlyCollection<IGeolocationData> GeoData { get; }
  void CopyToClipboard();
  void ShowCreateReportDialog();
  void ShowGeoPoints(IReadOnlyCollection<IProfileGeoData> items, string url);
}
