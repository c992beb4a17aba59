/*
 * Docking positions with explicit values from Left = 0 to Float = 5.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public enum DockState
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3,
        Document = 4,
        Float = 5
    }
}
