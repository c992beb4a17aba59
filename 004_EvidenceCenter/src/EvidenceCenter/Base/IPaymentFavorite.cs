namespace EvidenceCenter.Base;

/// <summary> Контакты </summary>
public interface IPaymentFavorite : IPayment
{
    /// <summary>
    /// Name of the saved payee.
    /// </summary>
    string Name { get; }
}
