/*
 * Extension methods that translate Fennetor.IO's own file mode, share, access and search enums
 * into their System.IO counterparts, so values can be passed to the framework's file APIs. Each
 * method maps values one-to-one by name and throws NotSupportedException for anything else.
 */
using System;

namespace Fennetor.IO.Converters
{
	public static class FennetorIOToSystemIO
	{
		/// <summary>
		/// Each of the six listed modes maps to the System.IO member of the same name; any other
		/// value reaches default and throws.
		/// </summary>
		public static System.IO.FileMode Convert(this FileMode mode)
		{
			switch (mode)
			{
				case FileMode.Open:
					return System.IO.FileMode.Open;
				case FileMode.CreateNew:
					return System.IO.FileMode.CreateNew;
				case FileMode.OpenOrCreate:
					return System.IO.FileMode.OpenOrCreate;
				case FileMode.Append:
					return System.IO.FileMode.Append;
				case FileMode.Truncate:
					return System.IO.FileMode.Truncate;
				case FileMode.Create:
					return System.IO.FileMode.Create;
				default:
					throw new NotSupportedException("FennetorIOToSystemIO.Convert: Such mode is not supported");
			}
		}

		/// <summary>
		/// Only values exactly equal to one of the six listed cases convert; any other value,
		/// including a combination of flags, reaches default and throws.
		/// </summary>
		public static System.IO.FileShare Convert(this FileShare share)
		{
			switch (share)
			{
				case FileShare.None:
					return System.IO.FileShare.None;
				case FileShare.Read:
					return System.IO.FileShare.Read;
				case FileShare.ReadWrite:
					return System.IO.FileShare.ReadWrite;
				case FileShare.Write:
					return System.IO.FileShare.Write;
				case FileShare.Delete:
					return System.IO.FileShare.Delete;
				case FileShare.Inheritable:
					return System.IO.FileShare.Inheritable;
				default:
					throw new NotSupportedException("FennetorIOToSystemIO.Convert: Such share mode is not supported");
			}
		}

		public static System.IO.FileAccess Convert(this FileAccess access)
		{
			switch(access)
			{
				case FileAccess.Read:
					return System.IO.FileAccess.Read;
				case FileAccess.Write:
					return System.IO.FileAccess.Write;
				case FileAccess.ReadWrite:
					return System.IO.FileAccess.ReadWrite;
				default:
					throw new NotSupportedException("FennetorIOToSystemIO.Convert: Such access mode is not supported");
			}
		}

		public static System.IO.SearchOption Convert(this SearchOption search)
		{
			// System.IO.SearchOption has only AllDirectories and TopDirectoryOnly, so
			// OnlyThisFolder has no counterpart and throws.
			if (search == SearchOption.AllDirectories)
				return System.IO.SearchOption.AllDirectories;
			else if (search == SearchOption.TopDirectoryOnly)
				return System.IO.SearchOption.TopDirectoryOnly;
			else if (search == SearchOption.OnlyThisFolder)
				throw new NotSupportedException("FennetorIOToSystemIO.Convert: Such search option is not supported");
			// Any value not handled above, such as an undefined cast integer, also throws.
			throw new NotSupportedException("FennetorIOToSystemIO.Convert: Such search option is not supported");
		}
	}

	
}
