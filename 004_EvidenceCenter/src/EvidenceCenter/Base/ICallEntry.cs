using EvidenceCenter.Base.Entities;

namespace EvidenceCenter.Base;

/// <summary>
/// Call record. DeliveryStatus is settable here, unlike the read-only one on IConversation.
/// </summary>
public interface ICallEntry : IContactConnectionWithDirection, CallRecord
{
    /// <summary> Доставляется ли сообщение или нет </summary>
    FileRole DeliveryStatus { get; set; }
}
