/*
 * Lists the kinds of input a message box can ask the user for.
 */
namespace Base.ViewDataProvider.Interfaces.AbstractInput
{
	public enum MessageBoxInputType
	{
		None,
		PlainText,
		Password,
		TextSecret
	}
}
