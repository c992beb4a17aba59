/// <summary>
/// A registry record that tells which software it belongs to.
/// </summary>
public interface ISoftwareInfo
{
    EvidenceCenter.Base.Software Software();
}
