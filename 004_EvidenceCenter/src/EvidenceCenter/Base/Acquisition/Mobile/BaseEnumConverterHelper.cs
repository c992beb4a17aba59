/*
 * Translates the acquisition method chosen for a mobile device into the connection type that
 * method runs over, as an extension method on MobileAcquisitionType. Several methods share one
 * connection type: for example, every listed Android agent, ADB, dump and screen capture method
 * maps to AndroidConnection. Odin RAM acquisition and any value without a case throw instead of
 * returning, so callers must be ready for exceptions.
 */
using System;

namespace EvidenceCenter.Base.Acquisition.Mobile
{
    public static class BaseEnumConverterHelper
    {
        /// <summary>
        /// Grouped cases fall through to one shared return, so a new enum value needs its own case
        /// here or it reaches the default branch and throws.
        /// </summary>
        public static MobileConnectionType ToConnectionType(this MobileAcquisitionType mobileAcquisitionType)
        {
            switch (mobileAcquisitionType)
            {
                case MobileAcquisitionType.SpreadtrumAcquisition:
                    return MobileConnectionType.SpreadtrumConnection;
                case MobileAcquisitionType.MtpAcquisition:
                case MobileAcquisitionType.AppleMtpAcquisition:
                    return MobileConnectionType.MtpConnection;
                case MobileAcquisitionType.ITunesAcquisition:
                case MobileAcquisitionType.SSHAcquisition:
                case MobileAcquisitionType.AgentIosAcquisition:
                case MobileAcquisitionType.AppleCrashReportAcquisition:
                case MobileAcquisitionType.AppleScreenshotCapturerAcquisition:
                    return MobileConnectionType.AppleConnection;
                case MobileAcquisitionType.Checkm8Acquisition:
                case MobileAcquisitionType.Checkm8AcquisitionBruteforce:
                    return MobileConnectionType.AppleDFUConnection;
                case MobileAcquisitionType.KirinAcquisition:
                    return MobileConnectionType.HuaweiRecoveryMode;
                // Odin RAM acquisition is a known value with no connection type, and it throws
                // NotSupportedException rather than ArgumentOutOfRangeException, so callers can
                // tell it apart from an unknown value.
                case MobileAcquisitionType.OdinRAMAcquisition:
                    throw new NotSupportedException("Odin acquisition method is not supported ");
                case MobileAcquisitionType.AgentAcquisition:
                case MobileAcquisitionType.AgentSdCardAcquisition:
                case MobileAcquisitionType.DDAcquisition:
                case MobileAcquisitionType.AdbBackupAcquisition:
                case MobileAcquisitionType.AndroidFullLogical:
                case MobileAcquisitionType.MTKAgentAcquisitionLogicalDump:
                case MobileAcquisitionType.MTKAgentAcquisitionPhysicalDump:
                case MobileAcquisitionType.ScreenCapturer:
                case MobileAcquisitionType.ApkDowngrade:
                case MobileAcquisitionType.AdvancedAdbAcquisition:
                    return MobileConnectionType.AndroidConnection;
                case MobileAcquisitionType.QualcommEdlAcquisition:
                    return MobileConnectionType.QualcommConnection;
                case MobileAcquisitionType.MTKAcquisition:
                    return MobileConnectionType.PreloaderConnection;
                // None maps to None instead of throwing, so an unset acquisition type passes
                // through unchanged.
                case MobileAcquisitionType.None:
                    return MobileConnectionType.None;

                default:
                    throw new ArgumentOutOfRangeException(nameof(mobileAcquisitionType), mobileAcquisitionType, null);
            }
        }
    }

}
