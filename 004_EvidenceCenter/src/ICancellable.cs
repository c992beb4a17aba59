/// <summary>
/// Work that can be stopped: ProcessCancel throws when a stop was asked for, so long loops call
/// it between steps.
/// </summary>
public interface ICancellable
{
	void ProcessCancel();
}
