namespace EvidenceCenter.Base
{
    /// <summary>A text message: its time, text and both parties come from the connection it extends.</summary>
    public interface ISmsEntry : ITextContactConnectionWithDirection
    {
    }
}
