/*
 * Identifies a stored object by the bucket that holds it and its object key.
 */
namespace Base.ViewDataProvider.Interfaces.Amazon
{
	public interface IAmazonFileSystemEntry
	{
		string Bucket
		{
			get;
		}

		string ObjectKey
		{
			get;
		}
	}
}
