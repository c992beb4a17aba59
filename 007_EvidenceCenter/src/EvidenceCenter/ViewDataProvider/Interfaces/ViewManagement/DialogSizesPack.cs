/*
 * Named size presets for dialog windows, passed to the dialog host's SetSize method; most members
 * name a particular dialog, while Default and SizeToContent are general choices.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
	public enum DialogSizesPack
	{
		/// <summary>
		/// Default is the first member, so it has the value zero, and an uninitialized
		/// DialogSizesPack field therefore equals Default.
		/// </summary>
		Default,
		SizeToContent,
		OpenCase,
		Bookmarks,
		CreateCase,
		Options,
		Edit,
		Import,
		Pictures,
		MediaPlayer,
		AudioPlayer,
		ExportToEvidenceReader,
		ExportToTargetFolder,
		ExportToTargetFolderWithFormat,
		ExportOptions,
		AcquireMobileTaskProgress,
		AcquireTaskStarted,
		ErrorWithoutDetails,
		ErrorWithDetails,
		AdvancedOptions,
		LicenseInformation,
		GoTo,
		CheckUpdates,
		EnterDiskCredentials,
		EnterWhatsAppCredentials,
		SearchPanel,
		EnterVirusTotalKey,
		ModifyAnalysisProfile,
		PathChoosing,
		BookmarkEditor,
		ViewerSearch,
		CommonRegularWindow,
		DeviceProperties,
		WebAuthorization,
		ManualScreenCapturer,
		RADialog,
		RAServerFailedMessage,
		RADeployDialog,
		RAAcquireDialog,
		HexSelectBlock,
		AddDataSource,
		EmbeddedFileSystemFileBrowser,
		BruteForceDialog,
		SaveFilterDialog,
		AddFilterDialog,
		HuaweiCloudLoginDialog,
		Microsoft365VerificationMethodDialog,
		AdvancedDateFilter,
		AnalysisOptionsPage,
		AskForTutorialWindow,
		MainWindow,
		/// <summary>
		/// The task error dialog has two presets, one for its default view and one for the view
		/// with details shown.
		/// </summary>
		TaskErrorDialogDefaultSize,
		TaskErrorDialogDetailsSize,
		HashsetsControlSize
	}
}
