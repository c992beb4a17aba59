/*
 * Holds a flag mask of the toolbar buttons that may be enabled and combines it with each button's
 * own enabled state.
 */
using UsersAndRightsDataModel;

namespace EvidenceCenter.Forms.MainForm
{
	public class ToolbarState
	{
		public ButtonsState ButtonStates;

		public ToolbarState(bool caseIsLoaded = true)
		{
			// AddNew is always allowed, while loading a case, starting a search and creating a
			// bookmark are allowed only once a case is loaded.
			ButtonStates = ButtonsState.AddNew |
						   (caseIsLoaded ? ButtonsState.LoadCase : 0) |
						   (caseIsLoaded ? ButtonsState.StartSearch : 0) |
						   (caseIsLoaded ? ButtonsState.CreateBookmark : 0);
		}

		public static ToolbarState NoMask(bool isCaseLoaded)
		{
			// Setting every bit replaces the constructor's mask, so isCaseLoaded has no effect on
			// the result.
			return new ToolbarState(isCaseLoaded)
			{
				ButtonStates = (ButtonsState) ~0
			};
		}


		public bool CalculateEnabledByMask(ButtonsState bt, bool enabled)
		{
			// A composite bt needs all of its bits set, and enabled being false always gives
			// false.
			return ButtonStates.HasFlag(bt) && enabled;
		}

		public bool HasFlag(ButtonsState bt)
		{
			return ButtonStates.HasFlag(bt);
		}

		public void SetFlag(ButtonsState bt, bool enabled = true)
		{
			this.ButtonStates = ButtonStates.ApplyFlag(bt, enabled);
		}

	}
}
