/// <summary>
/// A CancelToken that can also be asked to stop; its ProcessCancel then throws.
/// </summary>
public interface Cancelable : CancelToken
{
	void RequestCancel();
}
