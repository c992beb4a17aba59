/*
 * Declares a disposable client that lists buckets, looks up a bucket's location, checks the
 * connection asynchronously and lists the objects under a directory of a bucket.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Base.ViewDataProvider.Interfaces.Amazon
{
	public interface IAmazonClient : IDisposable
	{
		int GetNextUniqueIndex();
		Task<IEnumerable<string>> ListBucketsAsync();
		Task<string> GetBucketLocationAsync(string bucket);
		Task<bool> CheckConnectionAsync(Func<string, Task> errorHandler);
		IEnumerable<IAmazonObjectInfo> GetChildren(string bucketName, string directory);
	}
}
