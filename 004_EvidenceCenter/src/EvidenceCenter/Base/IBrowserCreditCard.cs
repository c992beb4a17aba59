namespace EvidenceCenter.Base;

/// <summary>
/// A payment card saved in a browser's autofill data; counted with the other browser artifacts.
/// </summary>
public interface IBrowserCreditCard : IBrowserArtifact
{
}
