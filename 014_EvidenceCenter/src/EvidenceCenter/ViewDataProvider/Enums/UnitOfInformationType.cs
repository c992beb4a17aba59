/*
 * Size units B to GB; ordinals 0 to 3 match the exponent of 1024 for each unit.
 */
namespace EvidenceCenter.ViewDataProvider.Enums
{
    public enum UnitOfInformationType
    {
        B,
        KB,
        MB,
        GB,
    }
}
