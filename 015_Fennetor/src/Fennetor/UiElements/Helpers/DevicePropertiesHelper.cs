/*
 * Turns the properties of forensic device images into key/value lists for display and export, and
 * finds the distinct devices behind a set of exportable entities. Each image family (iTunes and
 * MTP devices, OFB, EWF, UFED logical, AFF) has a case-insensitive whitelist of property keys.
 * GetDiskProperties emits Name, Path, Type and an optional Password entry, then the
 * format-specific properties chosen only by device type. GetDeviceProperties takes that raw list,
 * picks a whitelist from the device type plus a count of recognised keys, keeps only the
 * whitelisted keys and Name, and renames each key through ResourceKeyMapping.
 */
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.DataModel.Encryption;
using Fennetor.IO.Handles;
using Fennetor.IO.Model;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.Export;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fennetor.UiElements.Helpers
{
    public class DevicePropertiesHelper : IDevicePropertiesHelper
    {
        /// <summary>
        /// Raw property keys as they appear in DiskInformation.Properties for iTunes backups and
        /// MTP devices.
        /// </summary>
        private const string GuidFieldName = "GUID";
        private const string PasswordFieldName = "Password";
        private const string ProductNameFieldNameStatic = "Product Name";
        private const string PhoneNumberFieldName = "Phone Number";
        private const string ProductTypeFieldName = "Product Type";
        private const string ProductVersionFieldName = "Product Version";
        private const string AppleSerialNumberFieldName = "Serial Number";
        private const string IccidFieldName = "ICCID";
        private const string ImeiFieldName = "IMEI";
        private const string DateFieldName = "Date";
        private const string UuidFieldName = "UUID";
        private const string TargetIdentifierFieldName = "Target Identifier";
        private const string UniqueIdentifierFieldName = "Unique Identifier";
        private const string ITunesVersionFieldName = "iTunes Version";
        private const string UdidFieldName = "UDID";

        /// <summary>
        /// OFB keys; the product name and type values are the same strings as the iTunes constants
        /// above.
        /// </summary>
        private const string OfbProductNameFiledName = "Product Name";
        private const string OfbProductTypeFieldName = "Product Type";
        private const string OfbAcquiryDateFieldName = "Acquiry Date";
        private const string OfbAcquirySoftwareVersionFieldName = "Acquiry Software Version";

        /// <summary>
        /// EWF property keys; MD5, SHA1, SHA256 and GUID are shared with other whitelists.
        /// </summary>
        private const string DescriptionFieldNameStatic = "description";
        private const string Md5FieldName = "MD5";
        private const string Sha1FieldName = "SHA1";
        private const string Sha256FieldName = "SHA256";
        private const string ImageFormatFieldName = "Format";
        private const string AcquireDateFieldName = "acquiry_date";
        private const string SystemDateFieldName = "system_date";
        private const string ModelFieldName = "model";
        private const string DriveSerialNumberFieldName = "serial_number";
        private const string CaseNumberFieldName = "case_number";
        private const string NotesFieldName = "notes";
        private const string EvidenceNumberFieldName = "evidence_number";
        private const string ExaminerNameFieldName = "examiner_name";
        private const string AcquireOperatingSystemFieldName = "acquiry_operating_system";
        private const string AcquireSoftwareVersionFieldName = "acquiry_software_version";
        private const string MediaTypeFieldName = "MediaType";
        private const string MediaFlagFieldName = "MediaFlag";
        private const string CompressionLevelFieldName = "CompressionLevel";
        private const string CompressionFlagFieldName = "CompressionFlag";

        /// <summary>
        /// UFED logical image keys.
        /// </summary>
        private const string UfdVersionFieldName = "UfdVer";
        private const string ExtractionSoftwareVersionFieldName = "ExtractionSoftwareVersion";

        /// <summary>
        /// AFF image keys, written here as they are spelled in the AFF metadata.
        /// </summary>
        private const string CreatorFieldName = "creator";
        private const string CaseNumFieldName = "case_num";
        private const string AcquisitionDateFieldName = "acquisition_date";
        private const string AcquisitionNotesFieldName = "acquisition_notes";
        private const string AcquisitionDeviceFieldName = "acquisition_device";
        private const string AcquisitionTecnicianFieldName = "acquisition_tecnician";
        private const string AffLibVersionFieldName = "afflib_version";
        private const string AffFileTypeFieldName = "aff_file_type";
        private const string AdEvidenceNumFieldName = "ad_evidence_num";
        private const string AdUniqueDescFieldName = "ad_unique_desc";

        /// <summary>
        /// Whitelist for iTunes/MTP devices. Like every whitelist here it uses an
        /// invariant-culture, case-insensitive set, so "imei" and "IMEI" both match; it includes
        /// UDID, which ProcessITunesProperties creates from Unique Identifier.
        /// </summary>
        private static readonly ICollection<string> ITunesBackupPropertyKeysStatic = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
        {
            PhoneNumberFieldName,
            ProductNameFieldNameStatic,
            ProductTypeFieldName,
            ProductVersionFieldName,
            AppleSerialNumberFieldName,
            IccidFieldName,
            ImeiFieldName,
            DateFieldName,
            GuidFieldName,
            UuidFieldName,
            TargetIdentifierFieldName,
            UniqueIdentifierFieldName,
            ITunesVersionFieldName,
            UdidFieldName
        };

        /// <summary>
        /// Whitelist for OFB images. IsOfb needs more than two of these four keys to be present.
        /// </summary>
        private static readonly ICollection<string> OfbImagePropertyKeysStatic = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
        {
             ProductNameFieldNameStatic,
             ProductTypeFieldName,
             OfbAcquiryDateFieldName,
             OfbAcquirySoftwareVersionFieldName
        };

        /// <summary>
        /// Whitelist for EWF images; IsEwf needs more than three of these keys before the EWF
        /// filter applies.
        /// </summary>
        private static readonly ICollection<string> EwfPropertyKeysStatic = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
        {
            Md5FieldName,
            Sha1FieldName,
            Sha256FieldName,
            GuidFieldName,

            ImageFormatFieldName,
            AcquireDateFieldName,
            SystemDateFieldName,
            ModelFieldName,
            DriveSerialNumberFieldName,
            DescriptionFieldNameStatic,
            CaseNumberFieldName,
            NotesFieldName,
            EvidenceNumberFieldName,
            ExaminerNameFieldName,
            AcquireOperatingSystemFieldName,
            AcquireSoftwareVersionFieldName,
            MediaTypeFieldName,
            MediaFlagFieldName,
            CompressionLevelFieldName,
            CompressionFlagFieldName
        };

        /// <summary>
        /// Whitelist for UFED logical images; some keys are written inline because they have no
        /// constant.
        /// </summary>
        private static readonly ICollection<string> UfedLogicalPropertyKeysStatic = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
        {
            "EndTime",
            "ExtractionMethod",
            UfdVersionFieldName,
            GuidFieldName,
            ExtractionSoftwareVersionFieldName,
            "IsEncrypted",
            "BackupPassword"
        };

        /// <summary>
        /// Whitelist for AFF images, including geometry and device keys that ResourceKeyMapping
        /// does not rename, so they keep their raw names in the output.
        /// </summary>
        private static readonly ICollection<string> AffPropertyKeysStatic = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
        {
            Md5FieldName,
            Sha1FieldName,
            Sha256FieldName,
            CreatorFieldName,
            CaseNumFieldName,
            "image_gid",
            "acquisition_iso_country",
            "acquisition_commandline",
            AcquisitionDateFieldName,
            AcquisitionNotesFieldName,
            AcquisitionDeviceFieldName,
            "acquisition_seconds",
            AcquisitionTecnicianFieldName,
            "acquisition_macaddr",
            "acquisition_dmesg",
            AffLibVersionFieldName,
            AffFileTypeFieldName,
            AdEvidenceNumFieldName,
            AdUniqueDescFieldName,
            "device_manufacturer",
            "device_model",
            "device_sn",
            "device_firmware",
            "device_source",
            "cylinders",
            "heads",
            "sectors_per_track",
            "lbasize",
            "hpa_present",
            "dco_present",
            "location_in_computer",
            "device_capabilities"
        };

        /// <summary>
        /// Keys for cloud-stored images; none of them has an entry in ResourceKeyMapping.
        /// </summary>
        private static readonly ICollection<string> CloudImagePropertyKeysStatic = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
        {
            "AmazonAccessKeyId",
            "AmazonAccessKey",
            "AmazonObjectKey"
        };

        /// <summary>
        /// Maps raw property keys to display/resource keys. It uses the default case-sensitive
        /// comparer, unlike the whitelists, so a key that passes a filter with different casing
        /// (e.g. "md5") keeps its raw name. Several raw keys map to one target:
        /// acquiry_software_version, ExtractionSoftwareVersion and afflib_version all become
        /// AcquisitionToolName.
        /// </summary>
        private static readonly Dictionary<string, string> ResourceKeyMapping = new Dictionary<string, string>
        {
            { ProductNameFieldNameStatic, "DeviceModel" },
            { PhoneNumberFieldName, "PhoneNumber" },
            { AppleSerialNumberFieldName, "SerialNumber" },
            { ProductVersionFieldName, "IOsVersion" },
            { ITunesVersionFieldName, "ITunesVersion" },
            { ProductTypeFieldName, "DeviceModelType" },
            { DateFieldName, DateFieldName },
            { TargetIdentifierFieldName, "TargetIdentifier" },
            { UniqueIdentifierFieldName, "UniqueIdentifier" },

            { AcquireDateFieldName, "AcquireDate" },
            { AcquireOperatingSystemFieldName, "AcquireOperatingSystem" },
            { AcquireSoftwareVersionFieldName, "AcquisitionToolName" },
            { DescriptionFieldNameStatic, "Description" },
            { SystemDateFieldName, "SystemDate" },
            { Md5FieldName, Md5FieldName },
            { Sha1FieldName, Sha1FieldName },
            { Sha256FieldName, Sha256FieldName },
            { ModelFieldName, "DriveModel" },
            { DriveSerialNumberFieldName, "SerialNumber" },
            { ImageFormatFieldName, "ImageFormat" },
            { CaseNumberFieldName, "CaseNumber" },
            { NotesFieldName, "Notes" },
            { EvidenceNumberFieldName, "EvidenceNumber" },
            { ExaminerNameFieldName, "ExaminerName" },
            { UfdVersionFieldName, "UfdVersion" },
            { ExtractionSoftwareVersionFieldName, "AcquisitionToolName" },
            { AffLibVersionFieldName, "AcquisitionToolName" },
            { CreatorFieldName, "Software" },
            { CaseNumFieldName, "CaseNumber" },
            { AdEvidenceNumFieldName, "EvidenceNumber" },
            { AdUniqueDescFieldName, "Description" },
            { AcquisitionNotesFieldName, "Notes" },
            { AcquisitionDateFieldName, "AcquireDate" },
            { AcquisitionDeviceFieldName, "AcquireOperatingSystem" },
            { AcquisitionTecnicianFieldName, "CreatedBy" },
            { AffFileTypeFieldName, "FileType" },
            { MediaTypeFieldName, MediaTypeFieldName },
            { MediaFlagFieldName, "MediaFlags" },
            { CompressionLevelFieldName, CompressionLevelFieldName },
            { CompressionFlagFieldName, "CompressionFlags" },
            { "AmazonBucket", "AmazonS3Bucket" },
            { "AmazonRegion", "AmazonS3Region" }
        };

        /// <summary>
        /// Key names for the entries that GetDiskProperties always emits first; Name is the only
        /// one that the filter in GetDeviceProperties keeps regardless of whitelist.
        /// </summary>
        public string PathFieldName { get => "Path"; }

        public string TypeFieldName { get => "Type"; }

        public string DisplayNameFieldName { get => "Name"; }

        public string DescriptionFieldName { get => DescriptionFieldNameStatic; }

        public string ProductNameFieldName { get => ProductNameFieldNameStatic; }

        /// <summary>
        /// Exposes the shared static sets, so every instance returns the same collection objects.
        /// </summary>
        public ICollection<string> ITunesBackupPropertyKeys { get => ITunesBackupPropertyKeysStatic; }

        public ICollection<string> OfbImagePropertyKeys => OfbImagePropertyKeysStatic;

        public ICollection<string> EwfPropertyKeys => EwfPropertyKeysStatic;

        public ICollection<string> UfedLogicalPropertyKeys => UfedLogicalPropertyKeysStatic;

        public ICollection<string> AffPropertyKeys => AffPropertyKeysStatic;

        public ICollection<string> CloudImagePropertyKeys => CloudImagePropertyKeysStatic;

        /// <summary>
        /// Pure type test with no property threshold; BlackBerry and Windows Phone MTP devices are
        /// treated like iTunes devices and use the iTunes whitelist.
        /// </summary>
        public bool IsITunes(DeviceType diskType) => diskType switch
        {
            DeviceType.ITunesIosMtp => true,
            DeviceType.BlackBerryMtpDevice => true,
            DeviceType.WpMtpDevice => true,
            DeviceType.ITunesBackup => true,
            _ => false,
        };

        /// <summary>
        /// Type-only test used by GetDiskProperties; the public overload adds a property-count
        /// check.
        /// </summary>
        private static bool IsEwf(DeviceType diskType) => diskType switch
        {
            DeviceType.EwfImageCd => true,
            DeviceType.EwfImageDvd => true,
            DeviceType.EwfImageUsb => true,
            DeviceType.EwfRawImage => true,
            _ => false,
        };

        /// <summary>
        /// True only for an EWF device type whose properties hold at least four whitelisted keys.
        /// </summary>
        public bool IsEwf(DeviceType diskType, IEnumerable<KeyValuePair<string, string>> properties)
        {
            if (IsEwf(diskType))
            {
                // Every pair with a whitelisted key is counted, so MD5, SHA1 and Format give 3 and
                // return false, and adding GUID gives 4 and returns true.
                return properties.Count(pair => EwfPropertyKeys.Contains(pair.Key)) > 3;
            }

            return false;
        }

        private static bool IsAff(DeviceType diskType) => diskType switch
        {
            DeviceType.AffImage => true,
            _ => false,
        };

        /// <summary>
        /// Same rule as IsEwf: an AFF device type with more than three AFF-whitelisted keys.
        /// </summary>
        public bool IsAff(DeviceType diskType, IEnumerable<KeyValuePair<string, string>> properties)
        {
            if (IsAff(diskType))
            {
                return properties.Count(pair => AffPropertyKeys.Contains(pair.Key)) > 3;
            }

            return false;
        }

        private static bool IsUfed(DeviceType diskType) => diskType switch
        {
            DeviceType.UfedLogicalImage => true,
            _ => false,
        };

        /// <summary>
        /// Same rule for UFED logical images: the type must match and more than three UFED keys
        /// must be present.
        /// </summary>
        public bool IsUfed(DeviceType diskType, IEnumerable<KeyValuePair<string, string>> properties)
        {
            if (IsUfed(diskType))
            {
                return properties.Count(pair => UfedLogicalPropertyKeys.Contains(pair.Key)) > 3;
            }

            return false;
        }

        /// <summary>
        /// Type-only test covering nine Android directory/tar and raw partition layouts, including
        /// single-segment and multi-segment variants.
        /// </summary>
        public bool IsAndroidBackup(DeviceType diskType) => diskType switch
        {
            DeviceType.AndroidImageDirWithTarSegment1 => true,
            DeviceType.AndroidImageDirWithTarSegmentN => true,
            DeviceType.AndroidImageDirWithTar => true,
            DeviceType.AndroidRawImagePartitionNandSegmentN => true,
            DeviceType.AndroidRawImagePartitionNandSegment1 => true,
            DeviceType.AndroidRawImagePartitionNand => true,
            DeviceType.AndroidRawImagePartitionSegmentN => true,
            DeviceType.AndroidRawImagePartitionSegment1 => true,
            DeviceType.AndroidRawImagePartition => true,
            _ => false,
        };

        /// <summary>
        /// OFB uses a lower threshold: with only four keys in its whitelist, three present keys
        /// (e.g. Product Name, Product Type, Acquiry Date) are enough.
        /// </summary>
        public bool IsOfb(DeviceType diskType, IEnumerable<KeyValuePair<string, string>> properties)
        {
            if (diskType == DeviceType.Ofb)
            {
                return properties.Count(pair => OfbImagePropertyKeys.Contains(pair.Key)) > 2;
            }

            return false;
        }

        /// <summary>
        /// Cloud detection looks only for the key "AmazonBucket", compared ordinally and
        /// case-sensitively, and ignores the device type.
        /// </summary>
        public bool IsCloudImage(IEnumerable<KeyValuePair<string, string>> properties) => properties.Any(property
            => "AmazonBucket".Equals(property.Key, StringComparison.Ordinal));

        /// <summary>
        /// Lazy sequence of distinct devices reached through the entities; a null DistinctEntities
        /// ends the sequence at once.
        /// </summary>
        public IEnumerable<IDevice> EnumerateDevices(IExportDataProvider dataProvider)
        {
            IEnumerable<IExportableEntity> entities = dataProvider.DistinctEntities;

            if (entities == null)
            {
                yield break;
            }

            // Deduplication is by IDevice.Id, so two entities under the same device yield it once,
            // in first-seen order.
            HashSet<int> entityIds = new();
            foreach (IDevice disk in entities.Select(GetDevice))
            {
                // Entities with no master-detail parent or disk give null and are skipped.
                if (disk != null && !entityIds.Contains(disk.Id))
                {
                    entityIds.Add(disk.Id);
                    yield return disk;
                }
            }
        }

        /// <summary>
        /// Each step of the chain may be null; the result is null when the entity is not an
        /// IMasterDetailEntity or lacks a parent or disk.
        /// </summary>
        private static IDevice? GetDevice(IExportableEntity entity) => entity.AsSupported<IMasterDetailEntity>()?.Parent?.Disk;

        /// <summary>
        /// Builds the displayed list for a device: raw properties from GetDiskProperties, then the
        /// whitelist chosen below, then key renaming. A null disk gives an empty list.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetDeviceProperties(IDevice disk)
        {
            List<KeyValuePair<string, string>> properties = new();

            if (disk == null)
            {
                return properties;
            }

            // Materialised because the Is* checks below count over the list and the filter
            // enumerates it again.
            properties = GetDiskProperties(disk).ToList();

            DeviceType diskType = disk.TypeOfDevice;

            // At most one case matches because the type sets do not overlap. When a type matches
            // but too few keys are present (e.g. EWF with three keys), control falls to the
            // default branch.
            switch (diskType)
            {
                // Path, Type and Password entries from GetDiskProperties are not in any whitelist,
                // so every branch drops them and keeps Name.
                case var _ when this.IsUfed(diskType, properties):
                    return this.FilterPropertiesByKeysWithReplace(properties, this.UfedLogicalPropertyKeys);

                case var _ when this.IsOfb(diskType, properties):
                    return this.FilterPropertiesByKeysWithReplace(properties, this.OfbImagePropertyKeys);

                case var _ when this.IsEwf(diskType, properties):
                    return this.FilterPropertiesByKeysWithReplace(properties, this.EwfPropertyKeys);

                case var _ when this.IsITunes(diskType):
                    return this.FilterPropertiesByKeysWithReplace(properties, this.ITunesBackupPropertyKeys);

                case var _ when this.IsAff(diskType, properties):
                    return this.FilterPropertiesByKeysWithReplace(properties, this.AffPropertyKeys);

                // An empty whitelist leaves only the Name entry, renamed by the mapping if an
                // entry exists (Name has none).
                default:
                    return this.FilterPropertiesByKeysWithReplace(properties, Array.Empty<string>());
            }
        }

        /// <summary>
        /// Lazy iterator: nothing runs until enumeration, and a null disk yields nothing. It emits
        /// Name, Path and localized Type, then Password if decryption parameters exist, then
        /// format-specific properties.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetDiskProperties(IDevice? disk)
        {
            if (disk == null)
            {
                yield break;
            }

            yield return new(DisplayNameFieldName, disk.Name);

            yield return new(PathFieldName, disk.Path);

            DeviceType diskType = disk.TypeOfDevice;

            yield return new(TypeFieldName, DiskTypeHelper.GetLocalizedDeviceTypeString(diskType));

            // Emitted before the format-specific properties, so Password always comes after Type.
            foreach (KeyValuePair<string, string> property in ProcessPasswordProperties(disk))
            {
                yield return property;
            }

            IEnumerable<KeyValuePair<string, string>> properties;

            // Chooses by device type only, without the key-count thresholds used by
            // GetDeviceProperties. Unrecognised types pass through every raw property.
            if (IsITunes(diskType))
            {
                properties = ProcessITunesProperties(disk);
            }
            else if (diskType == DeviceType.Ofb)
            {
                properties = ProcessOfbProperties(disk);
            }
            else if (IsEwf(diskType))
            {
                properties = ProcessEwfProperties(disk);
            }
            else if (IsUfed(diskType))
            {
                properties = ProcessUfedLogicalProperties(disk);
            }
            else if (IsAff(diskType))
            {
                properties = ProcessAffProperties(disk);
            }
            else
            {
                properties = ProcessAllProperties(disk);
            }

            foreach (KeyValuePair<string, string> property in properties)
            {
                yield return property;
            }
        }

        /// <summary>
        /// Yields a single localized decryption-status entry when the disk has decryption
        /// parameters, and nothing otherwise; the raw password is not what is emitted here.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> ProcessPasswordProperties(IDevice disk)
        {
            IDecryptionParameters decryptionParameters = disk.DecryptionParameters;

            if (decryptionParameters != null)
            {
                yield return new(PasswordFieldName, DiskTypeHelper.GetLocalizedDecryptionStatus(disk.EncryptionStatus, decryptionParameters));
            }
        }

        /// <summary>
        /// Extracts the iTunes-whitelisted properties, derives Product Name when it is missing, and
        /// replaces Unique Identifier with UDID.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> ProcessITunesProperties(IDevice disk)
        {
            List<KeyValuePair<string, string>> properties = ExtractPropertiesByKeys(disk, ITunesBackupPropertyKeysStatic).ToList();

            // With no matching properties nothing is derived, so no Product Name is created from
            // nothing.
            if (properties.Count == 0)
            {
                yield break;
            }

            // Product Name is resolved from the serial number first and from the product type as a
            // fallback.
            if (!properties.Exists(pair => pair.Key.EqualsIgnoreCase(ProductNameFieldNameStatic)))
            {
                KeyValuePair<string, string> property = properties.FirstOrDefault(pair => pair.Key.EqualsIgnoreCase(AppleSerialNumberFieldName));

                // When no Serial Number entry exists, FirstOrDefault returns a default pair and
                // its null value is passed.
                string? model = AppleDeviceModelHelper.GetModelBySerialNumber(property.Value);

                // Only a null model triggers the product-type lookup; an empty or whitespace model
                // does not, and the check below then skips adding it.
                if (model is null)
                {
                    property = properties.FirstOrDefault(pair => pair.Key.EqualsIgnoreCase(ProductTypeFieldName));

                    model = AppleDeviceModelHelper.GetModelByProductType(property.Value);
                }

                if (!string.IsNullOrWhiteSpace(model))
                {
                    // Appended at the end, so a derived Product Name comes after the extracted
                    // entries.
                    properties.Add(new(ProductNameFieldNameStatic, model));
                }
            }

            // When Unique Identifier is present, Target Identifier is removed and Unique
            // Identifier is renamed in place to UDID, keeping its position.
            if (properties.Exists(pair => pair.Key.EqualsIgnoreCase(UniqueIdentifierFieldName)))
            {
                // Removes every Target Identifier entry, matched case-insensitively.
                properties = properties.Where(pair => !pair.Key.EqualsIgnoreCase(TargetIdentifierFieldName)).ToList();

                int uniqueIdentifierIndex = properties.FindIndex(pair => pair.Key.EqualsIgnoreCase(UniqueIdentifierFieldName));

                if (uniqueIdentifierIndex != -1)
                {
                    KeyValuePair<string, string> uniqueIdentifier = properties[uniqueIdentifierIndex];
                    // Only the key changes; the value is copied from the original entry.
                    properties[uniqueIdentifierIndex] = new(UdidFieldName, uniqueIdentifier.Value);
                }
            }

            foreach (KeyValuePair<string, string> property in properties)
            {
                yield return property;
            }
        }

        /// <summary>
        /// Plain whitelist extraction; the key count does not matter here.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> ProcessOfbProperties(IDevice disk)
        {
            return ExtractPropertiesByKeys(disk, OfbImagePropertyKeysStatic);
        }

        /// <summary>
        /// Returns a materialised list because the properties pass through a dictionary for
        /// patching.
        /// </summary>
        private static IReadOnlyList<KeyValuePair<string, string>> ProcessEwfProperties(IDevice disk)
        {
            // ToDictionary uses the default case-sensitive comparer, so keys that differ only in
            // case stay separate entries.
            Dictionary<string, string> properties = ExtractPropertiesByKeys(disk, EwfPropertyKeysStatic)
                .ToDictionary(pair => pair.Key, pair => pair.Value);

            // PatchMetadata receives the mutable dictionary. The list is built after the call, so
            // any changes it makes to the dictionary appear in the result.
            EwfImageModel.PatchMetadata(properties);

            return properties.ToList();
        }

        /// <summary>
        /// Plain whitelist extraction for UFED logical images.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> ProcessUfedLogicalProperties(IDevice disk)
        {
            return ExtractPropertiesByKeys(disk, UfedLogicalPropertyKeysStatic);
        }

        /// <summary>
        /// Plain whitelist extraction for AFF images.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> ProcessAffProperties(IDevice disk)
        {
            return ExtractPropertiesByKeys(disk, AffPropertyKeysStatic);
        }

        /// <summary>
        /// Fallback for types without a whitelist; yields every raw property, or nothing when
        /// DiskInformation is null.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> ProcessAllProperties(IDevice disk)
        {
            IDiskInformation diskInformation = disk.DiskInformation;

            if (diskInformation == null)
            {
                yield break;
            }

            foreach (var pair in diskInformation.Properties)
            {
                yield return pair;
            }
        }

        /// <summary>
        /// Null-safe entry point: a missing DiskInformation or Properties yields nothing instead of
        /// throwing.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> ExtractPropertiesByKeys(IDevice disk, ICollection<string> keys)
        {
            IDictionary<string, string>? properties = disk.DiskInformation?.Properties;

            if (properties == null)
            {
                yield break;
            }

            foreach (var pair in ExtractPropertiesByKeys(properties, keys))
            {
                yield return pair;
            }
        }

        /// <summary>
        /// Membership uses the collection's own comparer, which is case-insensitive for every
        /// static whitelist here.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> ExtractPropertiesByKeys(IEnumerable<KeyValuePair<string, string>> properties, ICollection<string> keys)
        {
            return properties.Where(property => keys.Contains(property.Key));
        }

        /// <summary>
        /// Keeps whitelisted keys plus Name, then renames each kept key through ResourceKeyMapping;
        /// lazy and in source order.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> FilterPropertiesByKeysWithReplace(IEnumerable<KeyValuePair<string, string>> properties, ICollection<string> keys)
        {
            return properties.Where(p => IncludeProperty(p, keys)).Select(ReplaceKey);
        }

        private bool IncludeProperty(KeyValuePair<string, string> property, ICollection<string> keys)
        {
            string key = property.Key;

            // Name is kept even with an empty whitelist, so every device shows its name.
            return keys.Contains(key) || key.EqualsIgnoreCase(DisplayNameFieldName);
        }

        private KeyValuePair<string, string> ReplaceKey(KeyValuePair<string, string> property)
        {
            var newKey = ReplaceResourceKey(property.Key);
            return new KeyValuePair<string, string>(newKey, property.Value);
        }

        /// <summary>
        /// Exact-case lookup: "serial_number" becomes "SerialNumber" and "Serial Number" also
        /// becomes "SerialNumber"; an unmapped key such as "UDID" or "heads" comes back unchanged.
        /// </summary>
        public string ReplaceResourceKey(string originalKey)
        {
            if (!ResourceKeyMapping.TryGetValue(originalKey, out var resourceKey))
            {
                return originalKey;
            }

            return resourceKey;
        }
    }
}
