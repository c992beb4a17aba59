namespace EvidenceCenter.Base;

/// <summary>
/// Importance of a mail message, stored as its number in the "Importance" column.
/// </summary>
public enum ImportanceLevel
{
    Low = 0,
    Normal = 1,
    High = 2
}
