/*
 * Finds the app folder in a profile path, derives a report folder beneath it, and gathers the
 * paths of subfolders whose names match a fixed pattern. It also saves and restores its own
 * settings as a JSON list of strings. CanProcessAsync resolves the app path, sets the item ids to
 * the profile's disk id and sets the report folder, then hands off to RunScanAsync.
 * ContainsMatchingFolder scans that report folder and records matches in queryDb. GetComments
 * writes the list as title, source path, enabled flag and then the item ids, and Report reads it
 * back in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Fennetor.IO;
using EvidenceCenter.DataModel.Registry;
using Fennetor.Core.DataModel.Profile;
using Fennetor.IO.Model;
using Newtonsoft.Json;
using System.Threading.Tasks;

public class FolderSearch : CommentedProfileBase
{
	private const int FlagCount = 1;

	private const int ArgumentCount = 3;

	private static readonly string USDNew_Dic = ProfileHelper.TransformText("", 16);

	private string reportFolder;

	private bool isEnabled;

	private bool dataFound;

	[NonSerialized]
	internal string cacheKey;

	private readonly List<string> queryDb = new List<string>();

	public FolderSearch()
	{
	}

	public string Title
	{
		get;
		protected set;
	}

	public string GetSourcePath()
	{
		return reportFolder;
	}

	protected string ReportFolder
	{
		set { reportFolder = value; }
	}

	public bool GetComment()
	{
		return isEnabled;
	}

	protected bool IsEnabled
	{
		set { isEnabled = value; }
	}

	public new IReadOnlyList<string> ItemIds
	{
		get { return queryDb; }
	}

	/// <summary>
	/// Returns the path up to the folder that follows the first profile root found in the path. For
	/// "X/Root/App/Data" with root "Root" at index 2, the separator search starts at 2+4+1=7, finds
	/// '/' at 10 and returns "X/Root/App". The result is empty when no root matches or when no
	/// separator follows the next folder.
	/// </summary>
	private static string GetAppWayWithQueryDB(string iosPath)
	{
		int rootIndex = -1;
		string rootFolder = string.Empty;

		foreach (string path in RegistryFile.ProfileRootFolders)
		{
			rootFolder = path;
			rootIndex = NameMatcher.IndexOf(iosPath, path, 0);
			if (rootIndex != -1)
			{
				break;
			}
		}

		if (rootIndex == -1)
		{
			return string.Empty;
		}

		// The +1 skips the separator that comes right after the root name.
		int separatorIndex = iosPath.IndexOfAny(new[] { '\\', '/' }, rootIndex + rootFolder.Length + 1);
		if (separatorIndex == -1)
		{
			return string.Empty;
		}

		return iosPath.Substring(0, separatorIndex);
	}

	protected sealed override Task<bool> CanProcessAsync(IProfile profile)
	{
		string appPath = GetAppWayWithQueryDB(profile.Path);

		base.ItemIds = new List<int>(new[] { profile.DiskId });
		ReportFolder = NewUSDPath(appPath);
		return RunScanAsync(profile, appPath);
	}

	public virtual bool ContainsMatchingFolder()
	{
		Regex usdNew_keyword;
		DirectoryInfo usdDirectory = null;
		IEnumerator<DirectoryInfo> usdEmtor = null;
		bool USDResult = false;

		// After one successful scan, later calls return true without reading the disk again.
		if (dataFound)
		{
			return true;
		}

		usdNew_keyword = new Regex(USDNew_Dic, RegexOptions.Compiled | RegexOptions.IgnoreCase);

		try
		{
			usdDirectory = DirectoryInfoModel.Create(GetSourcePath(), 0UL, 0UL);
			USDResult = false;
			if (usdDirectory != null)
			{
				// The same string acts as the filesystem filter here and as the case-insensitive
				// regex in the loop.
				usdEmtor = usdDirectory.GetDirectories(USDNew_Dic).GetEnumerator();

				try
				{
					while (usdEmtor.MoveNext())
					{
						using (var folder = usdEmtor.Current)
						{
							if (usdNew_keyword.IsMatch(folder.Name))
							{
								queryDb.Add(folder.FullName);
								dataFound = true;
							}
						}
					}
				}
				finally
				{
					usdEmtor?.Dispose();
				}

				return queryDb.Count > 0;
			}
		}
		finally
		{
			usdDirectory?.Dispose();
		}

		// Reached only when no directory object could be created.
		return USDResult;
	}

	protected virtual async Task<bool> RunScanAsync(IProfile profile, string appPath)
	{
		return await Task.FromResult(false);
	}

	/// <summary>
	/// Tries private/var first and private/var/mobile second. Returns empty when the input is empty
	/// or neither folder exists.
	/// </summary>
	private static string NewUSDPath(string mobilePath)
	{
		if (string.IsNullOrEmpty(mobilePath))
		{
			return string.Empty;
		}

		string varPath = Path.Combine(mobilePath, "private/var");
		if (Directory.Exists(varPath))
		{
			return varPath;
		}

		string mobileVarPath = Path.Combine(mobilePath, "private/var/mobile");
		if (Directory.Exists(mobileVarPath))
		{
			return mobileVarPath;
		}

		return string.Empty;
	}

	protected override string GetComments()
	{
		string[] flags = new string[FlagCount];
		// Sits at index 2, after the title and source path that BuildSettingsList puts first.
		flags[0] = GetComment().ToString();
		return JsonConvert.SerializeObject(BuildSettingsList(flags));
	}

	protected List<string> BuildSettingsList(params string[] flags)
	{
		var GUIDs = new List<string> { Title, GetSourcePath() };
		GUIDs.AddRange((IEnumerable<string>)flags);
		return AppendItemIds(GUIDs);
	}

	private static IList<string> ParseSettings(string removedInstalledJson)
	{
		return JsonConvert.DeserializeObject<List<string>>(removedInstalledJson);
	}

	protected virtual void ClearState()
	{
	}

	protected virtual void ApplyParsedArguments(IList<string> arguments)
	{
		// Index 2 is the flag written by GetComments. Boolean.Parse throws on text that is not a
		// boolean.
		IsEnabled = Boolean.Parse(arguments[2]);
	}

	public sealed override void Report(string json)
	{
		// State is reset first, so empty JSON, null JSON or a list with fewer than three entries
		// leaves the title and folder empty.
		Title = string.Empty;
		ReportFolder = string.Empty;
		ClearState();

		if (string.IsNullOrEmpty(json))
		{
			return;
		}

		IList<string> arguments = ParseSettings(json);
		if (arguments == null || arguments.Count < ArgumentCount)
		{
			return;
		}
		Title = arguments[0];
		ReportFolder = arguments[1];
		ApplyParsedArguments(arguments);

		// Entries after the first three are read as item ids.
		ParseItemIds(ArgumentCount, arguments);
	}
}
