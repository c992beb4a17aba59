using EvidenceCenter.Base.Entities;

namespace EvidenceCenter.Base
{
    /// <summary>A contact connection that knows who sent it to whom, and whether it was sent or received.</summary>
    public interface IContactConnectionWithDirection : IContactConnection
    {
        string FromUin { get; }

        string ToUin { get; }

        IsSentType IsSent { get; }
    }
}
