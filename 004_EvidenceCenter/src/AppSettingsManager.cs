/*
 * Loads per-user application settings, recovering from a user.config that fails to load and
 * carrying values over from an older version's user.config. Loading the configuration comes first:
 * on a configuration error the broken file is deleted, and only a path that could not be deleted
 * is reported back. Otherwise the settings object is created and validated. Sibling version
 * folders are then scanned for user.config files, the newest one that is not the current file is
 * chosen, and its settings section is copied into the current configuration and saved.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;

using Fennetor.Core.License;



public static class AppSettingsManager
{
	private const string AppSuffix = "_App";

	/// <summary>
	/// Returns true only when a broken user config could not be deleted, with its path in
	/// __userConfigPath. It returns false both when isTSettingsValid rejects the settings and after
	/// the upgrade attempt.
	/// </summary>
	public static bool TryLoadSettings<T>(
		Func<T> createTSettings,
		Func<T, bool> isTSettingsValid,
		Action<T> saveTSettings,
		out string __userConfigPath)
		where T : ApplicationSettingsBase
	{
		Configuration configuration;
		T settings;

		if ((__userConfigPath = _ReloadUserConfig(out configuration)) != null)
			return true;

		settings = createTSettings();
		if (!isTSettingsValid(settings))
			return false;

		// Any upgrade failure is swallowed, but finally still runs saveTSettings and Save, so the
		// settings are written even when nothing was migrated.
		try
		{
			var assemblyName = Assembly.GetCallingAssembly().GetName().Name;
			UpgradeUserSettings(settings, assemblyName, configuration);
		}
		catch
		{
		}
		finally
		{
			saveTSettings(settings);
			settings.Save();
		}
		return false;
	}

	/// <summary>
	/// Returns false with the path when a broken file could not be deleted. Otherwise it returns
	/// true, deleting the current user file if one exists; after a successful recovery the
	/// configuration is null, so the path is null too.
	/// </summary>
	public static bool TryResetUserConfig(out string __path)
	{
		Configuration configuration;

		if (!String.IsNullOrEmpty(__path = _ReloadUserConfig(out configuration)))
			return false;

		__path = configuration?.FilePath;

		if (!File.Exists(__path))
			return true;
		else
		{
			File.Delete(__path);
			return true;
		}
	}

	private static Configuration _ReloadUserConfig()
	{
		Configuration hResult = ConfigurationManager
			.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

		return hResult;
	}

	/// <summary>
	/// The file name comes from the exception or its inner ConfigurationErrorsException. If the
	/// file still exists right after File.Delete, the method waits up to 5000 ms for a Deleted
	/// event. It returns null on success, when there is no error, or when no file is named.
	/// </summary>
	private static string _ReloadUserConfig(out Configuration configuration)
	{
		string path;

		try
		{
			configuration = _ReloadUserConfig();
		}
		catch (ConfigurationErrorsException exception)
		{
			configuration = null;
			path = String.Empty;

			if (!String.IsNullOrEmpty(exception.Filename))
				path = exception.Filename;
			else if (exception.InnerException is ConfigurationErrorsException exception1
				&& !String.IsNullOrEmpty(exception1.Filename))
				path = exception1.Filename;

			if (String.IsNullOrEmpty(path) || !File.Exists(path))
				return null;

			bool deleteFailed = false;

			try
			{
				var fileInfo = new FileInfo(path);
				var watcher = new FileSystemWatcher(fileInfo.Directory.FullName, fileInfo.Name);
				try
				{
					File.Delete(path);

					if (File.Exists(path))
					{
						var changes = watcher.WaitForChanged(WatcherChangeTypes.Deleted, 5000);
						if (changes.TimedOut)
							deleteFailed = true;
					}
				}
				finally
				{
					if (watcher != null)
						watcher.Dispose();
				}
			}
			catch (Exception)
			{
				deleteFailed = true;
			}

			if (deleteFailed)
				return path;
			else
				return null;
		}
		return null;
	}

	private static void UpgradeUserSettings<T>(
		T settings,
		string settingsName,
		Configuration configuration)
		where T : ApplicationSettingsBase
	{
		Tuple<SchemaVersion, FileInfo> entry;

		configuration = configuration ?? _ReloadUserConfig();
		var configurationInfo = new FileInfo(configuration.FilePath);
		// The config sits in a version folder inside a per-app folder, so this is the folder
		// holding every per-app folder, and it is searched recursively.
		var directory = configurationInfo.Directory?.Parent?.Parent;

		var configurations = EnumerateConfigurationPathsOrDefault(directory, settingsName)
			.OrderBy(item => item.Item1.Major)
			.ThenBy(item => item.Item1.Minor)
			.ThenBy(item => item.Item1.Build)
			.ToList();
		int count = configurations.Count;

		// When the current file exists and is itself the newest, the second newest is used
		// instead. For example, with 1.0.0 and the current 1.1.0, the values come from 1.0.0.
		// Ordering ignores the fourth version part.
		if (configuration.HasFile)
		{
			if (count < 2)
				return;

			entry = configurations[count - 1];
			if (String.Equals(entry.Item2.FullName, configurationInfo.FullName, StringComparison.OrdinalIgnoreCase))
				entry = configurations[count - 2];
		}
		else
		{
			if (count < 1)
				return;

			entry = configurations[count - 1];
		}

		ApplyUserSettings(configuration, settings, entry.Item2);
	}


	private static IReadOnlyList<Tuple<SchemaVersion, FileInfo>> EnumerateConfigurationPathsOrDefault(DirectoryInfo directory, string settingsType)
	{
		var result = new List<Tuple<SchemaVersion, FileInfo>>();
		if (directory is null || !directory.Exists)
			return result;

		// The name is normalized with spaces turned into underscores and a 25-character cap, so
		// "Evidence Center" becomes "Evidence_Center".
		settingsType = settingsType.Replace(' ', '_');
		if (settingsType.Length > 25)
			settingsType = settingsType.Substring(0, 25);

		foreach (var file in directory.GetFiles("user.config", SearchOption.AllDirectories))
		{
			var configPath = file.Directory;
			if (configPath is null)
				continue;

			// Only folders named with four dot-separated parts count; a non-numeric part parses as
			// 0.
			var names = configPath.Name.Split('.');
			if (names.Length != 4)
				continue;

			if (!IsMatchConfigDir(configPath.Parent?.Name, settingsType))
				continue;

			List<int> v;
			v = names.Select(input => int.TryParse(input, out int result1) ? result1 : 0).ToList();
			var version = new SchemaVersion { Major = v[0], Minor = v[1], Build = v[2] };
			result.Add(Tuple.Create(version, file));
		}
		
		return result;
	}

	private static bool IsMatchConfigDir(string directory, string settingsType)
	{
		if (String.IsNullOrEmpty(directory))
			return false;

		// A folder matches on a name prefix. Names ending in "_App" also try the name passed
		// through TextUtil.TrimEnd with that suffix.
		if (directory.StartsWith(settingsType))
			return true;
		else if (!settingsType.EndsWith(AppSuffix))
			return false;
		else
			return directory.StartsWith(TextUtil.TrimEnd(settingsType, AppSuffix, StringComparison.InvariantCulture));
	}

	private static void ApplyUserSettings(Configuration configuration, ApplicationSettingsBase settings, FileInfo configurationInfo)
	{
		ConfigurationSection sectionGroup;
		var groupName = settings.Context["GroupName"].ToString();
		// Elements named by GroupName are taken from anywhere in the old file; Single below throws
		// unless exactly one matches.
		var elements = XDocument.Load(configurationInfo.FullName).XPathSelectElements("//" + groupName);
		var configurationSectionGroup = configuration.GetSectionGroup("userSettings");

		// When the group is missing, it is created with a section that may be defined per user.
		if (configurationSectionGroup == null)
		{
			configurationSectionGroup = new UserSettingsGroup();
			configuration.SectionGroups.Add("userSettings", configurationSectionGroup);

			ClientSettingsSection sectionGroup1;
			sectionGroup1 = new ClientSettingsSection();
			sectionGroup1.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
			sectionGroup1.SectionInformation.RequirePermission = false;
			configurationSectionGroup.Sections.Add(groupName, sectionGroup1);
		}

		sectionGroup = (configurationSectionGroup.FindUserSection(groupName));
		if (sectionGroup == null)
			return;

		sectionGroup.SectionInformation.SetRawXml(elements.Single().ToString());
		// Saving, refreshing and reloading make the settings object read the copied values.
		configuration.Save(ConfigurationSaveMode.Modified);
		ConfigurationManager.RefreshSection("userSettings");
		settings.Reload();
	}

	/// <summary>
	/// The plain name is tried first, then the same name prefixed with Constants.CompanyName and a
	/// dot.
	/// </summary>
	private static ConfigurationSection FindUserSection(this ConfigurationSectionGroup group, string sectionGroupName)
	{
		var section = group.Sections[sectionGroupName];

		if (section != null)
			return section;
		
		sectionGroupName = Constants.CompanyName + "." + sectionGroupName;
		return group.Sections[sectionGroupName];
	}
}
