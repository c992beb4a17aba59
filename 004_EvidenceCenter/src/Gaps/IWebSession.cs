namespace EvidenceCenter.Base;

/// <summary>
/// Web session; PlaceId is zero when the session has no place.
/// </summary>
public interface IWebSession : IProfileItemKeyAbstraction
{
    int PlaceId { get; }
}
