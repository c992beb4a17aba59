/*
 * Three exclusive access levels. This is not a flags enum, so ReadWrite is its own value 2,
 * whereas Read | Write would give 1, which is Write.
 */
namespace EvidenceCenter.Forms.Controls
{
  public enum AccessRights
  {
    Read = 0,
    Write = 1,
    ReadWrite = 2,
  }
}
