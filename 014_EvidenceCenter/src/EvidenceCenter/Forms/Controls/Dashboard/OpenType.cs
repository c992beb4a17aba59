/*
 * Tells how the dashboard is opened: for the first time, again, or for a new case.
 */
namespace EvidenceCenter.Forms.Controls.Dashboard
{
  public enum OpenType
  {
    InitialOpen = 0,
    RepeatedOpen = 1,
    NewCase = 2,
  }
}
