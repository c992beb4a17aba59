/*
 * Supplies the general-passwords key abstraction type to GeolocationStoreBase.
 */
using EvidenceCenter.Base;

internal sealed class PasswordKeyProvider : GeolocationStoreBase<IGeneralPassword>
{
    protected override KeyAbstractionType GetKeyAbstractionType() => KeyAbstractionType.GeneralPasswords;
}
