/*
 * Static forwarders that let view-data code get Android, Android ADB and iPhone acquisition source
 * providers. Each call passes its arguments straight to the add-data-source data provider on the
 * EvidenceCenterGui singleton, so that singleton must already be set up before any of these are
 * called.
 */
using EvidenceCenter.Base.Acquisition.Mobile;
using EvidenceCenter.Base.Acquisition.Mobile.Android;
using EvidenceCenter.Base.Acquisition.Mobile.Iphone;
using EvidenceCenter.Base.UI.Options.Acquisition;
using EvidenceCenter.Ui.Interface;

namespace EvidenceCenter.ViewDataProvider.Helpers
{
    public static class AcquisitionHelper
    {
        public static IAndroidSourceProvider GetAndroidSourceProvider(AcquisitionWizardOptions options)
        {
            return EvidenceCenterGui.Instance.AddDataSourceDataProvider.GetAndroidSourceProvider(options);
        }

        /// <summary>
        /// Unlike the other two lookups, this one also forwards the mobile device info along with
        /// the wizard options.
        /// </summary>
        public static IAndroidAdbSourceProvider GetAndroidAdbSourceProvider(AcquisitionWizardOptions options, IMobileDeviceInfo deviceInfo)
        {
            return EvidenceCenterGui.Instance.AddDataSourceDataProvider.GetAndroidAdbSourceProvider(options, deviceInfo);
        }

        public static IIPhoneDeviceSourceProvider GetIPhoneSourceProvider(AcquisitionWizardOptions options)
        {
            return EvidenceCenterGui.Instance.AddDataSourceDataProvider.GetIPhoneDeviceSourceProvider(options);
        }
    }
}
