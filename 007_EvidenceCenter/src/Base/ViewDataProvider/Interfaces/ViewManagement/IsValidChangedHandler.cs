/*
 * Parameterless delegate type used by the IsValidChanged event, so handlers receive no arguments.
 */
namespace Base.ViewDataProvider.Interfaces.ViewManagement
{
	public delegate void IsValidChangedHandler();
}
