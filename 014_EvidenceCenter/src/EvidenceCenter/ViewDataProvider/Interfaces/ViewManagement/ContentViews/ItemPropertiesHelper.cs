/*
 * Produces a display label for an item from its properties. It returns the stored file name when
 * present, and otherwise falls back to a temporary file info object. A null properties object
 * yields an empty string.
 */
using Fennetor.IO;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews
{
	public static class ItemPropertiesHelper
	{
		public static string GetFileName(IItemProperties properties, bool useShortName = true)
		{
			if (properties == null)
			{
				return string.Empty;
			}

			string fileName = properties.FileName;

			if (string.IsNullOrEmpty(fileName))
			{
				// The file info is disposed by the using block once the label is read. A null
				// result from CreateFileInfo is allowed and gives an empty label.
				using (IFileInfo fileInfo = properties.CreateFileInfo())
				{
					string label;
					if (fileInfo != null)
					{
						label = fileInfo.FullName;
						if (string.IsNullOrEmpty(label))
						{
							// The short name is used only when the full name is empty and
							// useShortName is true. GetFileFullName passes false, so in that case
							// it returns an empty string.
							label = useShortName
								?
								fileInfo.Name
								: string.Empty;
						}
					}
					else
					{
						label = string.Empty;
					}

					fileName = label;
				}
			}

			return fileName;
		}

		public static string GetFileFullName(IItemProperties properties)
		{
			return GetFileName(properties, useShortName: false);
		}
	}
}
