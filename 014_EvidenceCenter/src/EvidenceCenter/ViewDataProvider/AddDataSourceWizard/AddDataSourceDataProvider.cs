/*
 * Supplies the add-data-source wizard with default answers about acquisition features, and leaves
 * only GetAcquisitionTool for derived providers to implement. The defaults report each feature as
 * absent: null, false, an empty list, no action, or EncryptionStatus.NotSupported. Callers must
 * therefore treat those values as "not available". Subclasses override only the members they
 * support. GetStubHost gives derived code a host built from default settings and the shared GUI
 * logger, with no progress callback.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Acquisition.Mobile;
using EvidenceCenter.Base.Acquisition.Mobile.Android;
using EvidenceCenter.Base.Acquisition.Mobile.Iphone;
using EvidenceCenter.Base.UI.Options.Acquisition;
using EvidenceCenter.Base.UI.Options.Acquisition.Cloud;
using EvidenceCenter.Options;
using EvidenceCenter.PersistentOptions;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud.Emails;
using Fennetor.Core.DataModel;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.DataModel.Encryption;
using Fennetor.Core.Helpers;
using Fennetor.Core.Logging;
using Fennetor.Core.Tasks;
using Fennetor.IO.Handles;
using IDiskInformation = IDisk;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public abstract class AddDataSourceDataProvider : IAddDataSourceDataProvider
    {
        public abstract IAcquisitionTool GetAcquisitionTool();
        /// <summary>
        /// A new empty list is created on each read, so items added to one result do not show up in
        /// later reads.
        /// </summary>
        public virtual List<IEmailServerDataInfo> GetServerDataInfos => new List<IEmailServerDataInfo>();
        protected static ILogger Logger => EvidenceCenterGui.Instance.Logger;
        
        protected static IAcquisitionHost GetStubHost()
        {
            // The progress callback is null, and the cast tells the compiler which constructor
            // overload the null binds to.
            return new AcquisitionHost(new AcquisitionSettings(), Logger, (Action<string, int>)null);
        }

        /// <summary>
        /// The Android, adb and iPhone provider getters all return null here, so callers must
        /// null-check before using a provider.
        /// </summary>
        public virtual IAndroidSourceProvider GetAndroidSourceProvider(AcquisitionWizardOptions options)
        {
            return null;
        }

        public virtual IAndroidAdbSourceProvider GetAndroidAdbSourceProvider(AcquisitionWizardOptions options, IMobileDeviceInfo selectedDeviceInfo)
        {
            return null;
        }

        public virtual IIPhoneDeviceSourceProvider GetIPhoneDeviceSourceProvider(AcquisitionWizardOptions options)
        {
            return null;
        }

        public virtual IIPhoneDFUDeviceSourceProvider GetIPhoneDfuDeviceSourceProvider => null;

        /// <summary>
        /// The two disk parameters have different types. IDiskInformation here is the file's alias
        /// for IDisk, while the optional last parameter is the data-model type with the same name.
        /// The base returns null.
        /// </summary>
        public virtual IDiskInformation DriveOrImageToModelDisk(IDiskInformation parentDisk, DataSourceItem currentCase, string diskPath, ILogger logger, Fennetor.Core.DataModel.Disk.IDiskInformation diskInformation = null)
        {
            return null;
        }

        public virtual bool HasRamFeature()
        {
            return false;
        }

        public virtual bool IsWdeDecryptionAvailable => false;

        /// <summary>
        /// The three partition- and volume-level Decrypt overloads all report NotSupported and
        /// leave the disk untouched.
        /// </summary>
        public virtual EncryptionStatus Decrypt(IDiskInformation disk, IPartition partition, IDecryptionParameters parameters)
        {
            return EncryptionStatus.NotSupported;
        }

        public virtual EncryptionStatus Decrypt(IDiskInformation disk, IVolumePartition volumePartition, IDecryptionParameters parameters)
        {
            return EncryptionStatus.NotSupported;
        }

        public virtual EncryptionStatus Decrypt(IDiskInformation disk, IVolume volumePartition, IDecryptionParameters parameters)
        {
            return EncryptionStatus.NotSupported;
        }

        /// <summary>
        /// An out parameter must be assigned on every return, so the base sets unlockedDisk to null
        /// even though it decrypts nothing.
        /// </summary>
        public virtual EncryptionStatus Decrypt(IDiskInformation disk, IDecryptionParameters volumePartition, out IDiskInformation unlockedDisk)
        {
            unlockedDisk = null;
            return EncryptionStatus.NotSupported;
        }

        /// <summary>
        /// The base ignores both the options and the job, so follow-up analysis runs only in
        /// subclasses that override this.
        /// </summary>
        public virtual void AnalyzeDataAfterAcquire(SearchHistoriesOptions searchOptions, IJob acquisitionTask)
        {

        }

        /// <summary>
        /// Returns null rather than a tuple of empty lists, so callers must null-check before
        /// reading either list.
        /// </summary>
        public virtual Tuple<IList<IProtocolCapabilityInfo>, IList<string>> GetCapabilities(CloudImagerOptions options)
        {
            return null;
        }
    }
}
