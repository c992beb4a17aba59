/// <summary>
/// Handed to long waits so they can stop: ProcessCancel throws CancelRequestedException once a
/// stop was asked for (the contract of ICancellable, under the name the application client uses).
/// </summary>
public interface CancelToken : ICancellable
{
}
