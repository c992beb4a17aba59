/*
 * Binds the shared geolocation store to credit cards through their key type.
 */
using EvidenceCenter.Base;

internal sealed class CreditCardExporter : GeolocationStoreBase<ICreditCard>
{
    protected override KeyAbstractionType GetKeyAbstractionType() =>
        KeyAbstractionType.CreditCard;
}
