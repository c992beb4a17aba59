/*
 * Lists the button layouts a dialog can show; NoLowerButtons has the value zero, and None is a
 * separate member at the end.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
	public enum DialogWindowButtonsType
	{
		NoLowerButtons,
		OkApplyCancel,
		OkCancel,
		OpenClose,
		YesNo,
		CreateCaseCancel,
		YesNoCancel,
		CancelApply,
		Ok,
		Close,
		ShowLogsEditSettingsClose,
		OkFinish,
		SaveFilterApplyCancel,
		CopyPropertiesClose,
		ReadAgreeExit,
		UnlockMobileForensicsClose,
		RequestTrialClose,
		OkCancelApply,
		ApplyCancel,
		OkApply,
		TwoButtons,
		NextFinishCancel,
		None
	}
}
