/*
 * Reuses the owner.db and history.db detection of DatabaseProfileSource, changing only the
 * reported messenger type.
 */
using EvidenceCenter.Base.Analyzers.Messenger;

/// <summary><c>Profile</c>s container for <see cref="MessengerType.TelegramDesktop"/>.</summary>
internal sealed class SecondaryProfileSource : DatabaseProfileSource
{
    public override MessengerType GetMessengerType() => MessengerType.TelegramDesktop;
}
