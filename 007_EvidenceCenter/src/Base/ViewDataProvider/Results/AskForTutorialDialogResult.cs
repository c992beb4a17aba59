/*
 * A returned result carrying the choice made at the tutorial prompt, which is set once in the
 * constructor and cannot change afterward.
 */
using Base.ViewDataProvider.Results.Enums;
using EvidenceCenter.ViewDataProvider.Results;

namespace Base.ViewDataProvider.Results
{
	public class AskForTutorialDialogResult : ReturnedResultBase
	{
		private readonly AskForTutorialResult _askForTutorialResult;
		public AskForTutorialResult AskForTutorialResult
		{
			get
			{
				return _askForTutorialResult;
			}
		}

		public AskForTutorialDialogResult(AskForTutorialResult askForTutorialResult)
		{
			_askForTutorialResult = askForTutorialResult;
		}
	}
}
