namespace EvidenceCenter.Base
{
    /// <summary>
    /// How a found program is present on the system; a program item carries it as its subtype.
    /// </summary>
    public enum ProgramKind
    {
        Installed,
        Portable
    }
}
