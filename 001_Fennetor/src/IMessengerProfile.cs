using EvidenceCenter.Base.Analyzers.Messenger;

/// <summary>
/// A profile source that finds the profiles of one messenger.
/// </summary>
public interface IMessengerProfile : IProfileSearchStrategy
{
    MessengerType GetMessengerType();
}
