/*
 * Text comparison modes, including the negated forms DoesNotContain and IsNot.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// The values are implicit, Is = 0 through IsNot = 6, so reordering the members changes their
    /// numbers.
    /// </summary>
    public enum TextMatchingMode
    {
        Is,
        In,
        Contains,
        EndsWith,
        StartsWith,
        DoesNotContain,
        IsNot
    }
}
