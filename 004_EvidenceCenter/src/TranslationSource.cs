/*
 * Supplies the Translation key type to a geolocation store over ITranslation items.
 */
using EvidenceCenter.Base;

internal sealed class TranslationSource : GeolocationStoreBase<ITranslation>
{
    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.Translation;
    }
}
