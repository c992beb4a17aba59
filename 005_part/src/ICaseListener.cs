/// <summary>
/// Callback contract for reacting when a case is opened or closed.
/// </summary>
public interface ICaseListener
{
	void OnCaseOpened();

	void OnCaseClosed();
}
