/*
 * Supplies the title labels of a snapshot properties view as static properties, each calling
 * LocalizationHelper.GetLocalizedStringResource with a constant key under
 * Forms_MainForm_SnapshotProperties_. Every property name is the key's lb segment with lb dropped
 * and Text kept. No value is cached between reads.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
	using Fennetor.Localization;

	public static class SnapshotProperties
	{
		/// <summary>
		/// The entries name shadow copy and store identifiers, machines, flags, time, index and
		/// size, but each getter returns a title string only. No snapshot data passes through this
		/// class.
		/// </summary>
		public static string StoreVolumeIdentifierTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbStoreVolumeIdentifierTitle_Text"); }
		}

		public static string OperatingMachineTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbOperatingMachineTitle_Text"); }
		}

		public static string FlagsTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbFlagsTitle_Text"); }
		}

		public static string StoreHasVolumeTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbStoreHasVolumeTitle_Text"); }
		}

		public static string VolumeIdentifierTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbVolumeIdentifierTitle_Text"); }
		}

		public static string ServiceMachineTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbServiceMachineTitle_Text"); }
		}

		public static string StoreDescriptorIdentifierTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbStoreDescriptorIdentifierTitle_Text"); }
		}

		public static string ShadowCopyIdentifierTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbShadowCopyIdentifierTitle_Text"); }
		}

		public static string ShadowCopySetIdentifierTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbShadowCopySetIdentifierTitle_Text"); }
		}

		public static string CreateTimeTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbCreateTimeTitle_Text"); }
		}

		/// <summary>
		/// SnasphotIndexTitleText keeps the same spelling as its key segment lbSnasphotIndexTitle.
		/// Renaming the property would not change the lookup, but editing the key literal would.
		/// </summary>
		public static string SnasphotIndexTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbSnasphotIndexTitle_Text"); }
		}

		public static string VolumeSizeTitleText
		{
			get { return LocalizationHelper.GetLocalizedStringResource("Forms_MainForm_SnapshotProperties_lbVolumeSizeTitle_Text"); }
		}
	}
}
