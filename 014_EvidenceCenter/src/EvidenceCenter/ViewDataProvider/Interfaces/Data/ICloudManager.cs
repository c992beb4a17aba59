/*
 * Creates an Amazon client from an access key id and an access key.
 */
using Base.ViewDataProvider.Interfaces.Amazon;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface ICloudManager
    {
        IAmazonClient CreateAmazonClient(string accessKeyId, string accessKey);
    }
}
