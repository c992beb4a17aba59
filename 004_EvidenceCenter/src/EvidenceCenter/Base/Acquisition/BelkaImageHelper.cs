/*
 * Writes acquisition results to disk as image manifest files with the ".belkaml" extension, reads
 * them back, and fills in their mobile device metadata. Three GenerateAndSaveBelkaImage overloads
 * narrow their input down to an image, a folder and a name, and then reach SaveBelkaImage. The
 * Save*DeviceInfo extensions each replace the image's MobileDeviceInfo as a whole. Android, Apple
 * and generic devices start from the shared ConvertBasicMobileDeviceInfo fields, while Spreadtrum
 * and Mediatek build the record only from their acquisition options. GetAllBelkaFiles is the
 * single walk over an image's file lists, used both by the emptiness check and by the cloud path
 * rewriting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Fennetor.Core.DataModel.Disk;
using EvidenceCenter.Base.Acquisition.Mobile;
using EvidenceCenter.Base.Acquisition.Mobile.Android;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Enums;
using EvidenceCenter.Base.Acquisition.Mobile.Iphone;
using MobileDeviceType = EvidenceCenter.Base.Acquisition.Mobile.MobileDeviceType;
using Fennetor.IO;

namespace EvidenceCenter.Base.Acquisition
{
    public static class BelkaImageHelper
    {
        /// <summary>
        /// SaveBelkaImage appends this suffix to the name it is given, so callers pass names
        /// without it.
        /// </summary>
        public const string belkamlExtension = ".belkaml";

        public const string CloudImageNameWithExtension = "Cloud.belkaml";

        public static void GenerateAndSaveBelkaImage(AcquisitionResult backupResult, string targetFolderPath, string imageName, XmlAttributeOverrides attributeOverrides = null)
        {
            if (backupResult.WelrafenImage != null)
            {
                SaveBelkaImage(backupResult.WelrafenImage, targetFolderPath, imageName, attributeOverrides);
            }
        }

        /// <summary>
        /// The target file is split into its folder and full file name, and that name keeps its own
        /// extension. For example, "disk.E01" is saved as "disk.E01" plus ".belkaml", before the
        /// uniqueness step in SaveBelkaImage.
        /// </summary>
        public static void GenerateAndSaveBelkaImage(AcquisitionResult backupResult, string targetFile, XmlAttributeOverrides attributeOverrides = null)
        {
            if (backupResult.WelrafenImage != null)
            {
                SaveBelkaImage(backupResult.WelrafenImage, Path.GetDirectoryName(targetFile), Path.GetFileName(targetFile), attributeOverrides);
            }
        }

        /// <summary>
        /// With paths ["img.E01", "img.E02"], the backup gets Path "img.E01" and ExtraPartsPaths
        /// ["img.E02"]. The manifest goes next to the first part and is named after it. A null
        /// image, a null path list, or an empty or missing first path means nothing is written.
        /// </summary>
        public static void GenerateAndSaveBelkaImage(IAcquiredImage acquiredImage, IReadOnlyCollection<string> imagePaths, DiskImageWriteFormat imageWriteFormat, XmlAttributeOverrides attributeOverrides = null)
        {
            if (acquiredImage == null || imagePaths == null)
            {
                return;
            }

            string firstImagePath = imagePaths.FirstOrDefault();
            if (string.IsNullOrEmpty(firstImagePath))
            {
                return;
            }

            // The result is wrapped as Success so that the overload taking an AcquisitionResult
            // builds the manifest from it.
            GenerateAndSaveBelkaImage(new AcquisitionResult(new ElsaTia.Backup()
            {
                Type = ConvertImageFormat(imageWriteFormat),
                Path = imagePaths.FirstOrDefault(),
                ExtraPartsPaths = imagePaths.Skip(1).ToList(),
            }, AcquisitionResultStatus.Success), firstImagePath, attributeOverrides);
        }

        /// <summary>
        /// Formats without their own case here, if the enum has any, fall back to DD, the same
        /// value that Raw maps to.
        /// </summary>
        private static ElsaTia.BackupType ConvertImageFormat(DiskImageWriteFormat imageWriteFormat)
        {
            switch (imageWriteFormat)
            {
                case DiskImageWriteFormat.Mem:
                    return ElsaTia.BackupType.Mem;
                case DiskImageWriteFormat.Raw:
                    return ElsaTia.BackupType.DD;
                case DiskImageWriteFormat.Tar:
                    return ElsaTia.BackupType.Archive;
                case DiskImageWriteFormat.E01:
                    return ElsaTia.BackupType.E01;
            }

            return ElsaTia.BackupType.DD;
        }

        /// <summary>
        /// All images are merged into one before saving. Unlike SaveBelkaImage, this method does
        /// not ensure the folder exists, does not append the extension, and does not make the name
        /// unique, so commonImageName is used exactly as given.
        /// </summary>
        public static void SaveBelkaImages(IReadOnlyCollection<ElsaTia.WelrafenImage> images, string targetFolder, string commonImageName, XmlAttributeOverrides attributeOverrides = null)
        {
            ImageSerializer.SaveImage(ImageSerializer.MergeImages(images), targetFolder, commonImageName, attributeOverrides);
        }

        public static void SaveBelkaImage(ElsaTia.WelrafenImage image, string targetFolder, string commonImageName, XmlAttributeOverrides attributeOverrides = null)
        {
            // The folder has to exist before GetUniqueFilePath checks it for name clashes and the
            // serializer writes to it.
            Directory.EnsureExistence(targetFolder);

            // The extension is added here, and the result of GetUniqueFilePath, not the raw name,
            // is what SaveImage receives.
            string imageName = FileUtils.GetUniqueFilePath(targetFolder, commonImageName + belkamlExtension);
            ImageSerializer.SaveImage(image, targetFolder, imageName, attributeOverrides);
        }

        public static ElsaTia.WelrafenImage LoadBelkaImage(string manifestFileName)
        {
            // The load goes through SafeInvoker.Get rather than calling ImageSerializer directly,
            // with its other three arguments left null.
            return SafeInvoker.Get<ElsaTia.WelrafenImage>(() => ImageSerializer.LoadImage(manifestFileName), null, null, null);
        }

        /// <summary>
        /// A null image turns the call into a no-op. Otherwise the Android-specific fields are
        /// copied over the basic ones.
        /// </summary>
        public static void SaveAndroidDeviceInfo(this ElsaTia.WelrafenImage image, IAndroidDeviceInfo deviceInfo)
        {
            if (image == null)
            {
                return;
            }

            ElsaTia.MobileDeviceInfo mobileDeviceInfo = ConvertBasicMobileDeviceInfo(deviceInfo);

            mobileDeviceInfo.Description = deviceInfo.Description;
            mobileDeviceInfo.Manufacturer = deviceInfo.Manufacturer;
            mobileDeviceInfo.FriendlyName = deviceInfo.FriendlyName;
            mobileDeviceInfo.SerialString = deviceInfo.SerialString;
            mobileDeviceInfo.HardwareIdentifiers = deviceInfo.HardwareIdentifiers;

            // The basic Id wins when it is set. DeviceId fills in only when Id is null or empty.
            if (string.IsNullOrEmpty(mobileDeviceInfo.Id))
            {
                mobileDeviceInfo.Id = deviceInfo.DeviceId;
            }

            image.MobileDeviceInfo = mobileDeviceInfo;
        }

        /// <summary>
        /// The Apple ID login and app password are copied into the stored info only when options
        /// are supplied. Otherwise those fields stay unset.
        /// </summary>
        public static void SaveAppleDeviceInfo(this ElsaTia.WelrafenImage image, IAppleDeviceInfo deviceInfo, IAppleAcquisitionOptions options = null)
        {
            if (image == null)
            {
                return;
            }

            ElsaTia.MobileDeviceInfo mobileDeviceInfo = ConvertBasicMobileDeviceInfo(deviceInfo);

            if (options != null)
            {
                mobileDeviceInfo.AppleID = options.AppleIDLogin;
                mobileDeviceInfo.ApplePassword = options.AppleIDAppPassword;
            }

            mobileDeviceInfo.UDID = deviceInfo.UDID;
            mobileDeviceInfo.BDID = deviceInfo.BDID;
            mobileDeviceInfo.CPID = deviceInfo.CPID;
            mobileDeviceInfo.UsbSerialString = deviceInfo.UsbSerialString;
            mobileDeviceInfo.DeviceId = deviceInfo.DeviceId;
            mobileDeviceInfo.ProductId = deviceInfo.ProductId;
            mobileDeviceInfo.LocationId = deviceInfo.LocationId;

            image.MobileDeviceInfo = mobileDeviceInfo;
        }

        public static void SaveSpreadtrumDeviceInfo(this ElsaTia.WelrafenImage image, ISpreadtrumAcquisitionOptions options)
        {
            if (image == null)
            {
                return;
            }

            // This record is built without ConvertBasicMobileDeviceInfo, so Id, PID, VID and the
            // display names stay unset. DeviceType is fixed to Spreadtrum.
            ElsaTia.MobileDeviceInfo mobileDeviceInfo = new ElsaTia.MobileDeviceInfo
            {
                DeviceName = options.DeviceName,
                ChipVersion = options.ChipVersion,
                Partitions = options.Partitions,
                DeviceType = ElsaTia.MobileDeviceType.Spreadtrum
            };

            image.MobileDeviceInfo = mobileDeviceInfo;
        }

        public static void SaveMediatekDeviceInfo(this ElsaTia.WelrafenImage image, IMediatekAcquisitionOptions options)
        {
            if (image == null)
            {
                return;
            }

            // As with Spreadtrum, only the option fields are filled in, and DeviceType is fixed to
            // Mtk.
            ElsaTia.MobileDeviceInfo mobileDeviceInfo = new ElsaTia.MobileDeviceInfo
            {
                DeviceName = options.DeviceName,
                ChipVersion = options.ChipVersion,
                StorageType = options.StorageType,
                DownloadAgentPath = options.DownloadAgentPath,
                AuthFilePath = options.AuthFilePath,
                DeviceType = ElsaTia.MobileDeviceType.Mtk
            };

            image.MobileDeviceInfo = mobileDeviceInfo;
        }

        public static void SaveDeviceInfo(this ElsaTia.WelrafenImage image, IMobileDeviceInfo deviceInfo)
        {
            if (image == null)
            {
                return;
            }

            image.MobileDeviceInfo = ConvertBasicMobileDeviceInfo(deviceInfo);
        }

        /// <summary>
        /// Files are yielded lazily in the order Audio, Video, Images, Documents, OtherFiles. Null
        /// or empty lists are skipped.
        /// </summary>
        public static IEnumerable<ElsaTia.WelrafenFile> GetAllBelkaFiles(ElsaTia.WelrafenImage image, ICancellable cancelable = null)
        {
            List<ElsaTia.WelrafenFile>[] containers =
            {
                image.Audio, image.Video, image.Images, image.Documents, image.OtherFiles,
            };

            foreach (List<ElsaTia.WelrafenFile> container in containers)
            {
                if (!HasItems(container))
                {
                    continue;
                }

                // Cancellation is checked once before each non-empty list is yielded, not once per
                // file, so one long list runs to its end.
                cancelable?.ProcessCancel();

                foreach (ElsaTia.WelrafenFile file in container)
                {
                    yield return file;
                }
            }
        }

        public static bool HasBelkaFiles(ElsaTia.WelrafenImage image)
        {
            // Any() stops the lazy walk at the first file found. No cancellation token is passed
            // for this check.
            return GetAllBelkaFiles(image).Any();
        }

        private static ElsaTia.MobileDeviceInfo ConvertBasicMobileDeviceInfo(IMobileDeviceInfo deviceInfo)
        {
            return new ElsaTia.MobileDeviceInfo
            {
                Id = deviceInfo.Id,
                PID = deviceInfo.PID,
                VID = deviceInfo.VID,
                DisplayName = deviceInfo.DisplayName,
                SymbolicName = deviceInfo.SymbolicName,
                DeviceType = MobileAcquisitionDeviceTypeToBelkaImage(deviceInfo.DeviceType),
            };
        }

        /// <summary>
        /// Any device type without a case here maps to None.
        /// </summary>
        private static ElsaTia.MobileDeviceType MobileAcquisitionDeviceTypeToBelkaImage(MobileDeviceType originalType)
        {
            switch (originalType)
            {
                case MobileDeviceType.Mtk:
                    return ElsaTia.MobileDeviceType.Mtk;
                case MobileDeviceType.Apple:
                    return ElsaTia.MobileDeviceType.Apple;
                case MobileDeviceType.Mtp:
                    return ElsaTia.MobileDeviceType.Mtp;
                case MobileDeviceType.Android:
                    return ElsaTia.MobileDeviceType.Android;
            }

            return ElsaTia.MobileDeviceType.None;
        }

        private static bool HasItems<T>(List<T> list)
        {
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// This turns each cloud file's relative FilePath into a path under the location of the
        /// volume whose "BackupId" disk property matches the file's BackupId.
        /// </summary>
        public static void ConvertCloudFilesRelativePathToVirtual(ElsaTia.WelrafenImage image, IEnumerable<IVolume> parsedDisks)
        {
            Dictionary<Guid, string> idPathMap = new Dictionary<Guid, string>();

            foreach (IVolume disk in parsedDisks)
            {
                IDiskInformation diskInformation = disk.GetDiskInformation();
                if (diskInformation == null)
                {
                    continue;
                }

                // Volumes that cannot be tied to a backup are skipped. That covers a missing disk
                // info, a missing property, or an id that does not parse.
                if (!diskInformation.Properties.TryGetValue("BackupId", out string backupId))
                {
                    continue;
                }

                // The "N" format accepts only 32 hex digits without hyphens or braces. An id
                // written in any other form is skipped.
                if (!Guid.TryParseExact(backupId, "N", out Guid id))
                {
                    continue;
                }

                // Only the first disk of the volume supplies the root location.
                IDisk partition = disk.Disks().FirstOrDefault();
                if (partition == null)
                {
                    continue;
                }

                // When two volumes carry the same backup id, the first one seen keeps its
                // location.
                if (idPathMap.ContainsKey(id))
                {
                    continue;
                }

                idPathMap.Add(id, partition.GetLocation());
            }

            foreach (ElsaTia.WelrafenFile belkaFile in GetAllBelkaFiles(image))
            {
                Guid backupId = belkaFile.BackupId;
                // Files with an empty BackupId, or with an id that matches no volume, keep their
                // FilePath unchanged.
                if (backupId.Equals(Guid.Empty))
                {
                    continue;
                }

                if (!idPathMap.TryGetValue(backupId, out string rootDir))
                {
                    continue;
                }

                belkaFile.FilePath = Path.Combine(rootDir, belkaFile.FilePath);
            }
        }
    }
}
