/*
 * Backs the add-data-source wizard. It lists email server data, returns the acquisition tool,
 * starts analysis after an acquisition job and queries cloud capabilities. It also hands out
 * Android and iPhone source providers, turns a drive or image path into a model disk, and unlocks
 * encrypted disks.
 */
using System.Collections.Generic;
using Fennetor.Core.Tasks;
using Fennetor.IO.Handles;
using EvidenceCenter.Base.Acquisition.Mobile;
using EvidenceCenter.Base.Acquisition.Mobile.Android;
using EvidenceCenter.Base.Acquisition.Mobile.Iphone;
using EvidenceCenter.Base.UI.Options.Acquisition;
using EvidenceCenter.Base.UI.Options.Acquisition.Cloud;
using EvidenceCenter.Options;
using EvidenceCenter.PersistentOptions;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud.Emails;
using EvidenceCenter.ViewDataProvider.Interfaces.Decrypt;
using Fennetor.Core;
using System;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.DataModel.Encryption;
using Fennetor.Core.Logging;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface IAddDataSourceDataProvider
    {
        /// <summary>
        /// Named like a method but declared as a property that returns a List.
        /// </summary>
        List<IEmailServerDataInfo> GetServerDataInfos { get; }

        IAcquisitionTool GetAcquisitionTool();
        void AnalyzeDataAfterAcquire(SearchHistoriesOptions searchOptions, IJob acquisitionTask);
        /// <summary>
        /// Returns two lists at once: protocol capability infos and a list of strings.
        /// </summary>
        Tuple<IList<IProtocolCapabilityInfo>, IList<string>> GetCapabilities(CloudImagerOptions options);
        IAndroidSourceProvider GetAndroidSourceProvider(AcquisitionWizardOptions options);
        IAndroidAdbSourceProvider GetAndroidAdbSourceProvider(AcquisitionWizardOptions options, IMobileDeviceInfo selectedDeviceInfo);
        IIPhoneDeviceSourceProvider GetIPhoneDeviceSourceProvider(AcquisitionWizardOptions options);
        /// <summary>
        /// A property, unlike the other source-provider getters, so it takes no options.
        /// </summary>
        IIPhoneDFUDeviceSourceProvider GetIPhoneDfuDeviceSourceProvider { get; }
        /// <summary>
        /// diskInfo is optional and defaults to null.
        /// </summary>
        IDisk DriveOrImageToModelDisk(IDisk parentDisk, DataSourceItem currentCase, string diskPath, ILogger logger, IDiskInformation diskInfo = null);

        bool HasRamFeature();
        bool IsWdeDecryptionAvailable { get; }
        /// <summary>
        /// Four Decrypt overloads target a partition, a volume partition, a volume or the whole
        /// disk, and each reports an EncryptionStatus. Only the whole-disk form hands back a
        /// separate unlocked disk, through its out parameter.
        /// </summary>
        EncryptionStatus Decrypt(IDisk disk, IPartition partition, IDecryptionParameters parameters);
        EncryptionStatus Decrypt(IDisk disk, IVolumePartition volumePartition, IDecryptionParameters parameters);
        EncryptionStatus Decrypt(IDisk disk, IVolume volume, IDecryptionParameters parameters);
        EncryptionStatus Decrypt(IDisk disk, IDecryptionParameters parameters, out IDisk unlockedDisk);
    }
}
