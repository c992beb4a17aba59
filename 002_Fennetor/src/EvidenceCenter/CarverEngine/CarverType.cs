/*
 * Kinds of carving run; Live is 0 and the default.
 */
namespace EvidenceCenter.CarverEngine
{
    public enum CarverType
    {
        Live,
        Device,
        Custom,
        MobileDevice,
        MobileLive
    }
}
