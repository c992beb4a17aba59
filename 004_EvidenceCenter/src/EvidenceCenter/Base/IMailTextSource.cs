namespace EvidenceCenter.Base;

/// <summary>
/// A mail message whose text (plain and HTML bodies) can be read for search and reports.
/// </summary>
public interface IMailTextSource
{
}
