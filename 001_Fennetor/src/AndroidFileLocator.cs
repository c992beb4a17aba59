/*
 * Finds files in Android-style folder trees and reads them into values tagged with their origin.
 * FindDatabaseFile builds search roots from the volume, walks their data and apps children, then a
 * package folder and its db or databases subfolders, and returns the first matching file. The
 * ReadFileInfo overloads wrap XML, stream or file readers into one CallbackWrapper form. That form
 * searches beside the given directory and tags the first successful read with its artifact origin.
 * ReadSimInfos uses the database search to feed telephony.db into SimInfoReader.
 */
using Fennetor.Core.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Model;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

public static class AndroidFileLocator
{
	private const string DataFolder = "data";

	private const string AppsFolder = "apps";

	private const string SpFolder = "sp";

	public const string SharedPrefsFolder = "shared_prefs";

	public const string TelephonyProviderPackage = "com.android.providers.telephony";

	public const string TelephonyDbName = "telephony.db";

	public const string DatabasesFolder = "databases";

	private const string DbFolder = "db";

	/// <summary>
	/// Shared form for all reader shapes; returning false means the file was found but gave no
	/// value, so the search moves on to the next directory.
	/// </summary>
	private delegate bool CallbackWrapper<T>(FileInfo file, out T value);

	/// <summary>
	/// Yields lazily, grouped in the order of paths, so matches for the first name are tried before
	/// later ones; callers dispose each directory.
	/// </summary>
	private static IEnumerable<DirectoryInfo> EnumerateDirectories(DirectoryInfo root, string[] paths)
	{
		foreach (string path in paths)
		{
			foreach (DirectoryInfo directory in root.GetDirectories(path))
			{
				yield return directory;
			}
		}
	}

	/// <summary>
	/// Failures are caught and logged by SafeLoggedHandler, and the list is still returned with
	/// whatever was added before the failure.
	/// </summary>
	public static IList<SimInfoReader.tblSiminfo> ReadSimInfos(DirectoryInfo folder, IVolume context, ITaskLogger options)
	{
		List<SimInfoReader.tblSiminfo> simInfos = new List<SimInfoReader.tblSiminfo>();
		ExceptionHelper.SafeLoggedHandler(options, delegate()
		{
			// A telephony.db directly in folder wins; only when folder is null or lacks one is the
			// volume searched under the telephony provider package.
			FileInfo folderFile = folder != null ? folder.GetFiles(TelephonyDbName).FirstOrDefault<FileInfo>() : null;
			FileInfo fileInfo = folderFile ?? FindDatabaseFile(context, TelephonyProviderPackage, "telephony.db");
			// A using block accepts null, so the missing-file check can sit inside it.
			using (fileInfo)
			{
				bool missing = fileInfo == null;
				if (missing)
				{
					return;
				}
				using (SimInfoReader reader = new SimInfoReader(fileInfo))
				{
					simInfos.AddRange(reader.GetSimInfos());
				}
			}
		}, null, null);
		return simInfos;
	}

	public static FileInfo FindDatabaseFile(IVolume context, string folderName, string fileName)
	{
		IEnumerable<DirectoryInfo> roots;
		// An Android volume gives one root from its device name; other volumes give one root per
		// disk location.
		bool isAndroid = context.DeviceType() == DeviceType.Android;
		if (isAndroid)
		{
			roots = new DirectoryInfo[]
			{
				DirectoryInfoModel.Create(context.DeviceName(), 0UL, 0UL)
			};
		}
		else
		{
			roots = context.Disks().Select(partition => DirectoryInfoModel.Create(partition.GetLocation(), 0UL, 0UL));
		}
		foreach (DirectoryInfo root in roots)
		{
			using (root)
			{
				bool missing = root == null;
				if (missing)
				{
					continue;
				}
				// Each data or apps child of the root is the container whose folderName child is
				// searched.
				foreach (DirectoryInfo appDirectory in EnumerateDirectories(root, new string[]
				{
					"data",
					"apps"
				}))
				{
					using (appDirectory)
					{
						FileInfo fileInfo = FindInAppDirectory(appDirectory, folderName, fileName);
						bool found = fileInfo != null;
						if (found)
						{
							return fileInfo;
						}
						// A container whose name NameMatcher equates with this package also has
						// its sp child searched; FindInAppDirectory returns null if that child is
						// absent.
						bool isWhatsApp = NameMatcher.AreEqual(appDirectory.Name, "com.whatsapp");
						if (isWhatsApp)
						{
							using (DirectoryInfo spDirectory = appDirectory.GetDirectories("sp").FirstOrDefault<DirectoryInfo>())
							{
								FileInfo spFile = FindInAppDirectory(spDirectory, folderName, fileName);
								bool foundInSp = spFile != null;
								if (foundInSp)
								{
									return spFile;
								}
							}
						}
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Accepts null so callers can pass a FirstOrDefault result directly; tries folderName/db
	/// before folderName/databases and returns the first file named fileName.
	/// </summary>
	private static FileInfo FindInAppDirectory(DirectoryInfo appDirectory, string folderName, string fileName)
	{
		bool noAppDirectory = appDirectory == null;
		if (noAppDirectory)
		{
			return null;
		}
		using (DirectoryInfo directoryInfo = appDirectory.GetDirectories(folderName).FirstOrDefault<DirectoryInfo>())
		{
			bool noFolder = directoryInfo == null;
			if (noFolder)
			{
				return null;
			}
			foreach (DirectoryInfo databaseDirectory in EnumerateDirectories(directoryInfo, new string[]
			{
				"db",
				"databases"
			}))
			{
				using (databaseDirectory)
				{
					FileInfo fileInfo = databaseDirectory.GetFiles(fileName).FirstOrDefault<FileInfo>();
					bool found = fileInfo != null;
					if (found)
					{
						return fileInfo;
					}
				}
			}
		}
		return null;
	}

	public static OriginTagged<T> ReadFileInfo<T>(IProfile profile, DirectoryInfo directory, string fileName, Func<XmlDocument, T> parse)
	{
		return ReadFileInfoFromPaths<T>(profile, directory, new string[]
		{
			"db",
			"databases"
		}, fileName, parse);
	}

	public static OriginTagged<T> ReadFileInfoFromPaths<T>(IProfile profile, DirectoryInfo directory, string[] paths, string fileName, Func<XmlDocument, T> parse)
	{
		return ReadFileInfoFromPaths<T>(profile, directory, paths, fileName, (FileStream stream) =>
		{
			XmlDocument document = new XmlDocument();
			// With no resolver, external entities and DTDs are not fetched while the document
			// loads.
			document.XmlResolver = null;
			document.LoadXml(XmlSafeText.Read(stream, null, ' '));
			return parse(document);
		});
	}

	public static OriginTagged<T> ReadFileInfo<T>(IProfile profile, DirectoryInfo directory, string fileName, Func<FileStream, T> read)
	{
		return ReadFileInfoFromPaths<T>(profile, directory, new string[]
		{
			"db",
			"databases"
		}, fileName, read);
	}

	public static OriginTagged<T> ReadFileInfoFromPaths<T>(IProfile profile, DirectoryInfo directory, string[] paths, string fileName, Func<FileStream, T> read)
	{
		return ReadFileInfoFromPaths<T>(profile, directory, paths, fileName, (FileInfo file, out T value) =>
		{
			bool result;
			using (FileStream fileStream = file.OpenRead())
			{
				bool missing = fileStream == null;
				if (missing)
				{
					// A false result lets Search try the next matching directory instead of
					// stopping.
					value = default(T);
					result = false;
				}
				else
				{
					value = read(fileStream);
					result = true;
				}
			}
			return result;
		});
	}

	public static OriginTagged<T> ReadFileInfo<T>(IProfile profile, DirectoryInfo directory, string fileName, Func<FileInfo, T> convert)
	{
		return ReadFileInfoFromPaths<T>(profile, directory, new string[]
		{
			"db",
			"databases"
		}, fileName, convert);
	}

	public static OriginTagged<T> ReadFileInfoFromPaths<T>(IProfile profile, DirectoryInfo directory, string[] paths, string fileName, Func<FileInfo, T> convert)
	{
		return ReadFileInfoFromPaths<T>(profile, directory, paths, fileName, (FileInfo file, out T value) =>
		{
			value = convert(file);
			return true;
		});
	}

	/// <summary>
	/// Searches siblings of directory, not its children: for directory .../pkg/files and paths {db,
	/// databases}, it looks in .../pkg/db, then .../pkg/databases. Exceptions inside Search yield
	/// an empty result through SafeExecutor.
	/// </summary>
	private static OriginTagged<T> ReadFileInfoFromPaths<T>(IProfile profile, DirectoryInfo directory, string[] paths, string fileName, CallbackWrapper<T> tryRead)
	{
		using (DirectoryInfo root = directory.Parent)
		{
			bool missing = root == null;
			if (missing)
			{
				// A directory without a parent has no siblings to search, so the result is empty.
				return OriginTagged<T>.Create();
			}
			return Base.Ui.WPF.SafeExecutor.Execute(() => Search<T>(profile, root, paths, fileName, tryRead), OriginTagged<T>.Create(), null, null);
		}
	}

	private static OriginTagged<T> Search<T>(IProfile profile, DirectoryInfo root, string[] paths, string fileName, CallbackWrapper<T> tryRead)
	{
		foreach (DirectoryInfo directory in EnumerateDirectories(root, paths))
		{
			using (directory)
			{
				using (FileInfo fileInfo = directory.GetFiles(fileName).FirstOrDefault<FileInfo>())
				{
					bool missing = fileInfo == null;
					if (missing)
					{
						continue;
					}
					T value;
					bool read = tryRead(fileInfo, out value);
					if (read)
					{
						// The first successful read ends the search; later directories are not
						// examined.
						return new OriginTagged<T>(value, DbFile.CreateArtifactOrigin(profile, fileInfo, -1L, -1L));
					}
				}
			}
		}
		// Empty result when no directory held the file or every read returned false.
		return OriginTagged<T>.Create();
	}
}
