/*
 * A dockable web browser view that loads a page by path and captures the control as a byte array.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;

public interface IWebBrowser : IMessageHandlingView, IDockableContentViewModel
{
  void LoadPage(string pathToLoad);
  byte[] CaptureControl();
}
