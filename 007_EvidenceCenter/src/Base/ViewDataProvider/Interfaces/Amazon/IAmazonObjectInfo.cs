/*
 * Describes one listed bucket entry by its key, name, bucket and directory flag.
 */
namespace Base.ViewDataProvider.Interfaces.Amazon
{
	public interface IAmazonObjectInfo
	{
		string Key
		{
			get;
		}

		string Name
		{
			get;
		}

		string Bucket
		{
			get;
		}

		bool IsDirectory
		{
			get;
		}
	}
}
