/*
 * Translates enum values between the Base layer's acquisition, connection, device and task-status
 * enums and the view-side enums used by the add-data-source wizard and the task views. Every
 * method is a self-contained switch with no shared state, so the methods can be called in any
 * order and from any thread. Most methods reject values they do not list by throwing
 * ArgumentOutOfRangeException, which carries the parameter name and the offending value.
 * ToBaseTaskStatus instead falls back to the zero value. Several mappings are lossy or one-way, so
 * converting a value to the other layer and back does not always return the starting value.
 */
using System;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums;
using EvidenceCenter.ViewDataProvider.Tasks.Enums;
using BaseMobileAcquisitionType = EvidenceCenter.Base.Acquisition.Mobile.MobileAcquisitionType;
using BaseAndroidConnectionType = EvidenceCenter.Base.Acquisition.Mobile.Android.AndroidConnectionType;

namespace EvidenceCenter.ViewDataProvider.Helpers
{
    /// <summary>
    /// Groups the conversions as static methods because none of them needs an instance or any
    /// stored data. In each switch the default label comes first, but C# matches case labels by
    /// value, not by position, so listed values never fall into it.
    /// </summary>
    public static class EnumConverterHelper
    {
        /// <summary>
        /// Collapses the Base acquisition kinds into the view's smaller set. Both Mobile and
        /// LoadFromReport become Mobile, so the view value alone cannot tell a live mobile
        /// acquisition from one loaded from a report. TableauImaging becomes Tableau under a
        /// shorter name.
        /// </summary>
        public static AcquisitionType ConvertAcquisitionType(
            Base.UI.Options.Acquisition.AcquisitionType baseAcquisitionType)
        {
            switch (baseAcquisitionType)
            {
                // Any Base value without a case, including new members added to the Base enum
                // later, ends here with an exception rather than a silent fallback.
                default:
                    throw new ArgumentOutOfRangeException(nameof(baseAcquisitionType), baseAcquisitionType, null);
                case Base.UI.Options.Acquisition.AcquisitionType.Disk:
                    return AcquisitionType.Disk;
                case Base.UI.Options.Acquisition.AcquisitionType.Mobile:
                // LoadFromReport deliberately shares the Mobile result by falling through to the
                // same return, so a caller comparing against Mobile also matches report loads.
                case Base.UI.Options.Acquisition.AcquisitionType.LoadFromReport:
                    return AcquisitionType.Mobile;
                case Base.UI.Options.Acquisition.AcquisitionType.Cloud:
                    return AcquisitionType.Cloud;
                case Base.UI.Options.Acquisition.AcquisitionType.TableauImaging:
                    return AcquisitionType.Tableau;
            }
        }

        /// <summary>
        /// Maps each wizard acquisition type to the Base type of the same meaning. The unqualified
        /// MobileAcquisitionType here is the AddDataSourceWizard.Enums one, as the cast-and-switch
        /// overload of ConnectionTypeFromAcquisitionType shows by mixing it with fully qualified
        /// case labels. Most pairs share a name, but a few are renamed and one is refused.
        /// </summary>
        public static BaseMobileAcquisitionType ConvertMobileApplicationTypeToBase(
            MobileAcquisitionType mobileAcquisitionType)
        {
            switch (mobileAcquisitionType)
            {
                // Values outside the listed cases, such as an integer cast to the enum, throw here
                // with the view value attached.
                default:
                    throw new ArgumentOutOfRangeException(nameof(mobileAcquisitionType), mobileAcquisitionType, null);
                case MobileAcquisitionType.MTKAgentAcquisitionLogicalImage:
                    return BaseMobileAcquisitionType.MTKAgentAcquisitionLogicalImage;
                case MobileAcquisitionType.Checkm8AcquisitionBruteforce:
                    return BaseMobileAcquisitionType.Checkm8AcquisitionBruteforce;
                case MobileAcquisitionType.None:
                    return BaseMobileAcquisitionType.None;
                case MobileAcquisitionType.DDAcquisition:
                    return BaseMobileAcquisitionType.DDAcquisition;
                case MobileAcquisitionType.AndroidFullLogical:
                    return BaseMobileAcquisitionType.AndroidFullLogical;
                case MobileAcquisitionType.AgentAcquisition:
                    return BaseMobileAcquisitionType.AgentAcquisition;
                case MobileAcquisitionType.MTKAgentAcquisitionPhysicalImage:
                    return BaseMobileAcquisitionType.MTKAgentAcquisitionPhysicalImage;
                case MobileAcquisitionType.ScreenCapturer:
                    return BaseMobileAcquisitionType.ScreenCapturer;
                case MobileAcquisitionType.Checkm8Acquisition:
                    return BaseMobileAcquisitionType.Checkm8Acquisition;
                case MobileAcquisitionType.AdbBackupAcquisition:
                    return BaseMobileAcquisitionType.AdbBackupAcquisition;
                case MobileAcquisitionType.AppleCrashReportsAcquisition:
                    return BaseMobileAcquisitionType.AppleCrashReportsAcquisition;
                // The view's AdvancedAdbAcquisition corresponds to the differently named Base
                // member AdvancedDroidTools. ConvertMobileApplicationTypeToView holds the reverse
                // pairing.
                case MobileAcquisitionType.AdvancedAdbAcquisition:
                    return BaseMobileAcquisitionType.AdvancedDroidTools;
                // ITunesAcquisition maps to the lower-case Base member iTunes. Several other pairs
                // likewise differ only in letter case, such as AgentSdCardAcquisition to
                // AgentSDCardAcquisition and QualcommEdlAcquisition to QualcommEDLAcquisition.
                case MobileAcquisitionType.ITunesAcquisition:
                    return BaseMobileAcquisitionType.iTunes;
                case MobileAcquisitionType.ApkDowngrade:
                    return BaseMobileAcquisitionType.ApkDowngrade;
                case MobileAcquisitionType.AgentSdCardAcquisition:
                    return BaseMobileAcquisitionType.AgentSDCardAcquisition;
                case MobileAcquisitionType.MtpAcquisition:
                    return BaseMobileAcquisitionType.MTPAcquisition;
                case MobileAcquisitionType.AppleScreenshotCapturerAcquisition:
                    return BaseMobileAcquisitionType.AppleScreenshotCapturerAcquisition;
                case MobileAcquisitionType.QualcommEdlAcquisition:
                    return BaseMobileAcquisitionType.QualcommEDLAcquisition;
                case MobileAcquisitionType.SSHAcquisition:
                    return BaseMobileAcquisitionType.SSHAcquisition;
                case MobileAcquisitionType.AgentSSHAcquisition:
                    return BaseMobileAcquisitionType.AgentSSHAcquisition;
                case MobileAcquisitionType.MTKAcquisition:
                    return BaseMobileAcquisitionType.MTKAcquisition;
                case MobileAcquisitionType.OdinRAMAcquisition:
                    return BaseMobileAcquisitionType.OdinRAMAcquisition;
                case MobileAcquisitionType.SpreadtrumAcquisition:
                    return BaseMobileAcquisitionType.SpreadtrumAcquisition;
                case MobileAcquisitionType.AppleMtpAcquisition:
                    return BaseMobileAcquisitionType.AppleMtpAcquisition;
                // KirinAcquisition is listed but throws, like an unknown value.
                // ConvertMobileApplicationTypeToView does map Base KirinAcquisition to the view's
                // KirinAcquisition, so a Kirin value can go from Base to view but not back through
                // this method.
                case MobileAcquisitionType.KirinAcquisition:
                    throw new ArgumentOutOfRangeException(nameof(mobileAcquisitionType), mobileAcquisitionType, null);
            }
        }

        /// <summary>
        /// Reverses ConvertMobileApplicationTypeToBase by naming each Base member and returning its
        /// view counterpart, including the renamed AdvancedDroidTools and iTunes pairs. Because it
        /// matches by name rather than by number, it does not depend on the two enums assigning the
        /// same integer values.
        /// </summary>
        public static MobileAcquisitionType ConvertMobileApplicationTypeToView(
            BaseMobileAcquisitionType baseAcType)
        {
            switch (baseAcType)
            {
                default:
                    throw new ArgumentOutOfRangeException(nameof(baseAcType), baseAcType, null);
                case BaseMobileAcquisitionType.None:
                    return MobileAcquisitionType.None;
                case BaseMobileAcquisitionType.MTPAcquisition:
                    return MobileAcquisitionType.MtpAcquisition;
                case BaseMobileAcquisitionType.MTKAcquisition:
                    return MobileAcquisitionType.MTKAcquisition;
                case BaseMobileAcquisitionType.MTKAgentAcquisitionLogicalImage:
                    return MobileAcquisitionType.MTKAgentAcquisitionLogicalImage;
                case BaseMobileAcquisitionType.ScreenCapturer:
                    return MobileAcquisitionType.ScreenCapturer;
                case BaseMobileAcquisitionType.SpreadtrumAcquisition:
                    return MobileAcquisitionType.SpreadtrumAcquisition;
                case BaseMobileAcquisitionType.AdvancedDroidTools:
                    return MobileAcquisitionType.AdvancedAdbAcquisition;
                case BaseMobileAcquisitionType.SSHAcquisition:
                    return MobileAcquisitionType.SSHAcquisition;
                case BaseMobileAcquisitionType.QualcommEDLAcquisition:
                    return MobileAcquisitionType.QualcommEdlAcquisition;
                case BaseMobileAcquisitionType.AdbBackupAcquisition:
                    return MobileAcquisitionType.AdbBackupAcquisition;
                case BaseMobileAcquisitionType.AgentAcquisition:
                    return MobileAcquisitionType.AgentAcquisition;
                case BaseMobileAcquisitionType.iTunes:
                    return MobileAcquisitionType.ITunesAcquisition;
                case BaseMobileAcquisitionType.AppleCrashReportsAcquisition:
                    return MobileAcquisitionType.AppleCrashReportsAcquisition;
                case BaseMobileAcquisitionType.MTKAgentAcquisitionPhysicalImage:
                    return MobileAcquisitionType.MTKAgentAcquisitionPhysicalImage;
                case BaseMobileAcquisitionType.ApkDowngrade:
                    return MobileAcquisitionType.ApkDowngrade;
                case BaseMobileAcquisitionType.AppleMtpAcquisition:
                    return MobileAcquisitionType.AppleMtpAcquisition;
                // Kirin is accepted in this direction, unlike in
                // ConvertMobileApplicationTypeToBase. Code that converts a Base Kirin type to the
                // view and then back will therefore get an exception on the return trip.
                case BaseMobileAcquisitionType.KirinAcquisition:
                    return MobileAcquisitionType.KirinAcquisition;
                case BaseMobileAcquisitionType.OdinRAMAcquisition:
                    return MobileAcquisitionType.OdinRAMAcquisition;
                case BaseMobileAcquisitionType.DDAcquisition:
                    return MobileAcquisitionType.DDAcquisition;
                case BaseMobileAcquisitionType.AgentSDCardAcquisition:
                    return MobileAcquisitionType.AgentSdCardAcquisition;
                case BaseMobileAcquisitionType.AndroidFullLogical:
                    return MobileAcquisitionType.AndroidFullLogical;
                case BaseMobileAcquisitionType.Checkm8Acquisition:
                    return MobileAcquisitionType.Checkm8Acquisition;
                case BaseMobileAcquisitionType.AgentSSHAcquisition:
                    return MobileAcquisitionType.AgentSSHAcquisition;
                case BaseMobileAcquisitionType.AppleScreenshotCapturerAcquisition:
                    return MobileAcquisitionType.AppleScreenshotCapturerAcquisition;
                case BaseMobileAcquisitionType.Checkm8AcquisitionBruteforce:
                    return MobileAcquisitionType.Checkm8AcquisitionBruteforce;
            }
        }

        /// <summary>
        /// Translates the wizard's connection choice into the Base Android connection type. Most
        /// pairs differ only in letter case, for example Mtp to MTP and Mtk to MTK.
        /// </summary>
        public static BaseAndroidConnectionType ConvertAndroidConnectionTypeToBase(
            EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType wpfAndroidConnectionType)
        {
            switch (wpfAndroidConnectionType)
            {
                default:
                    throw new ArgumentOutOfRangeException(nameof(wpfAndroidConnectionType), wpfAndroidConnectionType,
                        null);
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Mtp:
                    return BaseAndroidConnectionType.MTP;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Spreadtrum:
                    return BaseAndroidConnectionType.Spreadtrum;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.None:
                    return BaseAndroidConnectionType.None;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Mtk:
                    return BaseAndroidConnectionType.MTK;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Odin:
                    return BaseAndroidConnectionType.Odin;
                // The view calls this connection HuaweiCOMPort while the Base enum calls it Kirin,
                // so this pair is matched by meaning rather than by name.
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.HuaweiCOMPort:
                    return BaseAndroidConnectionType.Kirin;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Qualcomm:
                    return BaseAndroidConnectionType.Qualcomm;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.ADB:
                    return BaseAndroidConnectionType.ADB;
            }
        }

        /// <summary>
        /// Maps a wizard Android connection to the Base mobile-connection enum, where Mtp becomes
        /// MtpConnection and the others keep their names.
        /// </summary>
        public static EvidenceCenter.Base.Acquisition.Mobile.MobileConnectionType
            MobileConnectionTypeFromAndroidConnectionType(
                EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType androidConn)
        {
            switch (androidConn)
            {
                // HuaweiCOMPort has no case in this method, so it lands here and throws.
                // ConvertAndroidConnectionTypeToBase accepts the same value, so callers that use
                // both methods must handle HuaweiCOMPort separately.
                default:
                    throw new ArgumentOutOfRangeException(nameof(androidConn), androidConn, null);
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Mtk:
                    return EvidenceCenter.Base.Acquisition.Mobile.MobileConnectionType.MTK;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Mtp:
                    return EvidenceCenter.Base.Acquisition.Mobile.MobileConnectionType.MtpConnection;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.None:
                    return EvidenceCenter.Base.Acquisition.Mobile.MobileConnectionType.None;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Spreadtrum:
                    return EvidenceCenter.Base.Acquisition.Mobile.MobileConnectionType.Spreadtrum;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Qualcomm:
                    return EvidenceCenter.Base.Acquisition.Mobile.MobileConnectionType.Qualcomm;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Odin:
                    return EvidenceCenter.Base.Acquisition.Mobile.MobileConnectionType.Odin;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.ADB:
                    return EvidenceCenter.Base.Acquisition.Mobile.MobileConnectionType.ADB;
            }
        }

        /// <summary>
        /// Derives which Android connection a wizard acquisition type needs. Chip-specific and MTP
        /// acquisitions get their own connection, and the agent, dd, backup, logical,
        /// screen-capture, downgrade and advanced-ADB methods all share ADB. Apple-related, Checkm8
        /// and SSH types are not listed, so they reach the default and throw.
        /// </summary>
        public static EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType
            ConnectionTypeFromAcquisitionType(
                EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType mobileAcquisitionType)
        {
            switch (mobileAcquisitionType)
            {
                // Reached by every acquisition type that has no Android connection in this
                // mapping, so callers must ensure the type is Android-based before calling.
                default:
                    throw new ArgumentOutOfRangeException(nameof(mobileAcquisitionType), mobileAcquisitionType, null);
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.MTKAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Mtk;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.MtpAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Mtp;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.None:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.None;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.SpreadtrumAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Spreadtrum;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.QualcommEdlAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Qualcomm;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.OdinRAMAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Odin;
                // Each label from here down to AdvancedAdbAcquisition falls through to one shared
                // return of ADB. For example, both DDAcquisition and ApkDowngrade yield ADB.
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.AgentAcquisition:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.DDAcquisition:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.AdbBackupAcquisition:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .AndroidFullLogical:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .MTKAgentAcquisitionLogicalImage:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .MTKAgentAcquisitionPhysicalImage:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.ScreenCapturer:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.ApkDowngrade:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .AdvancedAdbAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.ADB;
                // AgentSdCardAcquisition and KirinAcquisition are named explicitly but throw just
                // as unlisted values do. The Base-typed overload below maps Kirin to HuaweiCOMPort
                // instead.
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.AgentSdCardAcquisition:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.KirinAcquisition:
                    throw new ArgumentOutOfRangeException(nameof(mobileAcquisitionType), mobileAcquisitionType, null);
            }
        }

        /// <summary>
        /// Same derivation as the overload above, but it starts from a Base acquisition type. The
        /// switch table matches the other overload except that Kirin is accepted here.
        /// </summary>
        public static EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType
            ConnectionTypeFromAcquisitionType(BaseMobileAcquisitionType baseMobileAcquisitionType)
        {
            // The cast reinterprets the Base value's underlying integer as the view enum and does
            // not match by name. The result is right only if both enums give corresponding members
            // the same number. If, say, a Base member held 5 and the view member with 5 meant
            // something else, the switch would route on the wrong type.
            // ConvertMobileApplicationTypeToView performs the name-based mapping instead.
            var mobileAcquisitionType = (MobileAcquisitionType)baseMobileAcquisitionType;

            switch (mobileAcquisitionType)
            {
                default:
                    // The exception reports the already cast view value under the name
                    // mobileAcquisitionType, not the caller's baseMobileAcquisitionType argument,
                    // which is worth knowing when reading error logs.
                    throw new ArgumentOutOfRangeException(nameof(mobileAcquisitionType), mobileAcquisitionType, null);
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .QualcommEdlAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Qualcomm;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.MtpAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Mtp;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.None:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.None;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .SpreadtrumAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Spreadtrum;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.MTKAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Mtk;
                // Kirin resolves to the HuaweiCOMPort connection here. This agrees with
                // ConvertAndroidConnectionTypeToBase, which turns HuaweiCOMPort back into Base
                // Kirin.
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.KirinAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.HuaweiCOMPort;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .OdinRAMAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.Odin;
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.AgentAcquisition:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.DDAcquisition:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.AdbBackupAcquisition:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .AndroidFullLogical:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .MTKAgentAcquisitionLogicalImage:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .MTKAgentAcquisitionPhysicalImage:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.ScreenCapturer:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.ApkDowngrade:
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType
                    .AdvancedAdbAcquisition:
                    return EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.AndroidConnectionType.ADB;
                // AgentSdCardAcquisition is still refused in this overload, so it has no
                // connection type in either one.
                case EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums.MobileAcquisitionType.AgentSdCardAcquisition:
                    throw new ArgumentOutOfRangeException(nameof(mobileAcquisitionType), mobileAcquisitionType, null);
            }
        }

        /// <summary>
        /// Maps the Base mobile device kind to the view enum of the same member names. Any Base
        /// member beyond these five throws through the default label.
        /// </summary>
        public static MobileDeviceType ConvertMobileDeviceType(
            EvidenceCenter.Base.Acquisition.Mobile.MobileDeviceType baseMobileDeviceType)
        {
            switch (baseMobileDeviceType)
            {
                default:
                    throw new ArgumentOutOfRangeException(nameof(baseMobileDeviceType), baseMobileDeviceType, null);
                case EvidenceCenter.Base.Acquisition.Mobile.MobileDeviceType.Android:
                    return MobileDeviceType.Android;
                case EvidenceCenter.Base.Acquisition.Mobile.MobileDeviceType.Mtk:
                    return MobileDeviceType.Mtk;
                case EvidenceCenter.Base.Acquisition.Mobile.MobileDeviceType.None:
                    return MobileDeviceType.None;
                case EvidenceCenter.Base.Acquisition.Mobile.MobileDeviceType.Mtp:
                    return MobileDeviceType.Mtp;
                case EvidenceCenter.Base.Acquisition.Mobile.MobileDeviceType.Apple:
                    return MobileDeviceType.Apple;
            }
        }

        /// <summary>
        /// Copies a Base task status into the view's status by name, one for one. A value that
        /// matches none of the seven cases throws, so the view never receives a status it cannot
        /// show.
        /// </summary>
        public static TaskStatus ConvertTaskStatus(Base.TaskStatus baseTaskStatus)
        {
            switch (baseTaskStatus)
            {
                default:
                    throw new ArgumentOutOfRangeException(nameof(baseTaskStatus), baseTaskStatus, null);
                case Base.TaskStatus.Processing:
                    return TaskStatus.Processing;
                case Base.TaskStatus.Queue:
                    return TaskStatus.Queue;
                case Base.TaskStatus.Completed:
                    return TaskStatus.Completed;
                case Base.TaskStatus.Success:
                    return TaskStatus.Success;
                case Base.TaskStatus.Error:
                    return TaskStatus.Error;
                case Base.TaskStatus.Skipped:
                    return TaskStatus.Skipped;
                case Base.TaskStatus.NotDefined:
                    return TaskStatus.NotDefined;
            }
        }

        /// <summary>
        /// Converts a view task status back to Base. It is not a strict inverse of
        /// ConvertTaskStatus, because unknown input is handled differently.
        /// </summary>
        public static Base.TaskStatus ToBaseTaskStatus(TaskStatus status)
        {
            switch (status)
            {
                default:
                    // Unlike every other method here, an unlisted value does not throw. It returns
                    // default(Base.TaskStatus), the enum's zero value. For instance,
                    // (TaskStatus)99 comes back as (Base.TaskStatus)0, which callers cannot tell
                    // apart from a real status that has value zero.
                    return default(Base.TaskStatus);
                case TaskStatus.Processing:
                    return Base.TaskStatus.Processing;
                case TaskStatus.Queue:
                    return Base.TaskStatus.Queue;
                case TaskStatus.Completed:
                    return Base.TaskStatus.Completed;
                case TaskStatus.Success:
                    return Base.TaskStatus.Success;
                case TaskStatus.Error:
                    return Base.TaskStatus.Error;
                case TaskStatus.Skipped:
                    return Base.TaskStatus.Skipped;
                case TaskStatus.NotDefined:
                    return Base.TaskStatus.NotDefined;
            }
        }
    }
}
