namespace Fennetor.Core.DataModel.Disk
{
    /// <summary>
    /// Where a disk image lies in S3 object storage, with the credentials to reach it.
    /// </summary>
    public class AmazonObjectInfo
    {
        public string Region { get; set; }

        public string Bucket { get; set; }

        public string AccessKeyId { get; set; }

        public string AccessKey { get; set; }

        public string ObjectKey { get; set; }

        /// <summary>
        /// The stored credentials are dropped when they cannot be decrypted, so both present
        /// means they were decrypted.
        /// </summary>
        public bool IsDecrypted => !string.IsNullOrEmpty(AccessKeyId) && !string.IsNullOrEmpty(AccessKey);

        /// <summary>
        /// Reads the properties that AmazonDiskInformation.FromAmazonObject stores; null for a
        /// disk that is not in object storage.
        /// </summary>
        public static AmazonObjectInfo CreateFromDiskInformation(IDiskInformation diskInfo)
        {
            var properties = diskInfo?.Properties;
            string objectKey;
            if (properties == null || !properties.TryGetValue("AmazonObjectKey", out objectKey))
                return null;

            string region, bucket, accessKeyId, accessKey;
            properties.TryGetValue("AmazonRegion", out region);
            properties.TryGetValue("AmazonBucket", out bucket);
            properties.TryGetValue("AmazonAccessKeyId", out accessKeyId);
            properties.TryGetValue("AmazonAccessKey", out accessKey);
            return new AmazonObjectInfo
            {
                Region = region,
                Bucket = bucket,
                AccessKeyId = accessKeyId,
                AccessKey = accessKey,
                ObjectKey = objectKey
            };
        }
    }
}
