/*
 * Lists the choices a tutorial prompt can return, and NotSet is the default value.
 */
namespace Base.ViewDataProvider.Results.Enums
{
	public enum AskForTutorialResult
	{
		NotSet,
		ShowFullTutorial,
		ShowTutorialFirstTimeSeeWindow,
		DoNotShowTutorial,
		NextTutorial,
		RunTutorialsSequentially
	}
}
