/*
 * Ties payment favorites to the base geolocation store under the payment-favorites key type.
 */
using EvidenceCenter.Base;

sealed class PaymentFavoriteSource : GeolocationStoreBase<IPaymentFavorite>
{
    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.PaymentFavorites;
    }
}
