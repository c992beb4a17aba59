/*
 * Window options holding disk imager process settings, created at construction, so not null.
 */
namespace EvidenceCenter.Base.UI.Options.Acquisition
{
  public class DiskImagerOptions : BaseWindowOptions
  {
    public DiskImagerProcessOptions ProcessOptions = new DiskImagerProcessOptions();
  }
}
