/*
 * Adds localized names for HashSetDescriptorType and SignatureArtifactType values to the base
 * localization contract.
 */
using EvidenceCenter.Base.UI.Interfaces;

namespace EvidenceCenter.Ui.Interface
{
    public interface ILocalizationHelper : ILocalization
    {
        string GetEnumLocalizedName(HashSetDescriptorType type);

        string GetEnumLocalizedName(SignatureArtifactType signatureArtifactType);
    }
}
