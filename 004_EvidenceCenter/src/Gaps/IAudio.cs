namespace EvidenceCenter.DataModel.Audio
{
    /// <summary>An audio file; the icon helper tests for it.</summary>
    public interface IAudio
    {
    }
}
