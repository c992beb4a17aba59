/*
 * Starts Elasticsearch as a java.exe child process. StartServer gets a ProcessStartInfo from
 * CreateEsServerProcessStartupInfo. That method checks the install paths, makes sure a per-user
 * workspace with a copied config folder exists, reads JVM options from the workspace's
 * jvm.options, and then builds the command line and environment. If any check fails, it returns
 * null and no process is started.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using Fennetor.Core.Analyzers;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.Search.Elasticsearch.Runtime;

/// <summary>
/// Запускает процесс Elasticsearch.
/// </summary>
internal static class ElasticsearchLauncher
{
	/// <summary>
	/// Prefixes used to tell whether jvm.options already sets the initial and maximum heap sizes.
	/// </summary>
	private const string EsXmsJvmOptionName = "-Xms";
	private const string EsXmxJvmOptionName = "-Xmx";

	/// <summary>
	/// Запускает процесс Elasticsearch.
	/// </summary>
	/// <param name="esServerSettings">
	/// Настройки поискового сервера.
	/// </param>
	/// <param name="logger">
	/// Регистратор сообщений.
	/// </param>
	/// <returns>
	/// Процесс Elasticsearch.
	/// </returns>
	public static Process StartServer(DocumentInfo esServerSettings, IBasicLogger logger)
	{
		var startInfo = CreateEsServerProcessStartupInfo(esServerSettings, logger);
		if (startInfo == null)
		{
			return null;
		}

		// A null result here is logged but still returned, so callers must handle null from both
		// failure points.
		var process = ProcessHelper.StartProcessAndRedirectOut(startInfo, false, logger);
		if (process == null)
		{
			logger.LogError("Elastic Search server process initialization failed.");
		}

		return process;
	}

	/// <summary>
	/// Создает информацию о запуске процесса поискового сервера Elasticsearch.
	/// </summary>
	/// <param name="esServerSettings">
	/// Настройки поискового сервера.
	/// </param>
	/// <param name="logger">
	/// Регистратор сообщений.
	/// </param>
	/// <returns>
	/// Если удалось создать информацию о запуске процесса, то - информация.
	/// Иначе - null.
	/// </returns>
	private static ProcessStartInfo CreateEsServerProcessStartupInfo(
		DocumentInfo esServerSettings, IBasicLogger logger)
	{
		if (!ElasticsearchServerProcess.ValidatePaths(logger, esServerSettings.EsSetupDirectory(),
			esServerSettings.EsHomeDirectory()))
		{
			return null;
		}

		// Each launch gets a fresh temp folder named by a new GUID, so concurrent or repeated
		// launches never share TMP/TEMP.
		var tmpDir = Directory.EnsureExistence(
			Path.Combine(esServerSettings.EsTempDirectory(), Guid.NewGuid().ToString()));

		// The JVM options are read from the workspace copy, not the install config, so edits made
		// there persist across launches.
		var esClusterWorkingDirectory = GetInfoFromOldConfigWhereExisted(esServerSettings);
		var esLoggingDir = Directory.EnsureExistence(esServerSettings.EsLogsFolder());

		if (!ReadJvmOptions(esClusterWorkingDirectory, out var jvmOptions))
		{
			logger.LogError("Reading JVM options file failed");
			return null;
		}

		var esHomePath = esServerSettings.EsHomeDirectory();
		var pathConf = Path.Combine(esClusterWorkingDirectory, "config");
		var classPath = Path.Combine(esHomePath, "lib", "*");

		var indexId = esServerSettings.Id;

		// An empty Id cannot produce a distinct cluster name, so startup is refused.
		if (indexId.Equals(Guid.Empty))
		{
			logger.LogError("Cannot start ES for old case");
			return null;
		}

		// The "N" format gives 32 hex digits with no hyphens; the first 8 are kept, e.g. id
		// 1a2b3c4d-... on host PC1 gives cluster PC1-1a2b3c4d-cluster.
		var juidText = indexId.ToString("N").Substring(0, 8);
		var clusterName = Environment.MachineName + "-" + juidText + "-cluster";
		var startupParameters = jvmOptions + " -D" + "elasticsearch" + " -D" + "es.distribution.flavor" +
								"=default" + " -D" + "es.distribution.type" + "=zip" + " " +
								"\"org.elasticsearch.bootstrap.Elasticsearch\"" + " " + "-E" + "node.name=BEC-search-index -Ecluster.routing.allocation" +
								".disk.threshold_enabled=false" + " " + "-E" + "cluster.name=" + clusterName +
								" -E" + "http.port=" + esServerSettings.EsHttpPort();

		var startupInfo = new ProcessStartInfo
		{
			WorkingDirectory = "",
			FileName = "\"" + (Path.Combine(esServerSettings.EsSetupDirectory(), @"bin")) + @"\java.exe" + "\"",
			Arguments = startupParameters
		};

		logger.Trace("JRE path: '{0}'", startupInfo.FileName);
		logger.Trace("ES startup parameters: {0}", startupParameters);

		ProcessHelper.AdjustConsoleWindowVisibility(startupInfo);

		// Environment entries are set on the child only; they point Elasticsearch's config, data,
		// logs and home at the workspace and install folders computed above.
		StringDictionary env = startupInfo.EnvironmentVariables;
		env["JAVA_HOME"] = esServerSettings.EsSetupDirectory();
		env["CLASSPATH"] = classPath;
		env["ES_BEC_JAVA_LOGS"] = Directory.EnsureExistence(esServerSettings.EsJavaLogsFolder());
		env["TMP"] = tmpDir;
		env["TEMP"] = tmpDir;
		env["ES_PATH_CONF"] = pathConf;
		env["ES_CLASSPATH"] = classPath;
		env["ES_HOME"] = esHomePath;
		env["ES_PORT"] = esServerSettings.EsHttpPort();
		env["ES_TMPDIR"] = esClusterWorkingDirectory;
		env["es.path.data"] = esClusterWorkingDirectory;
		env["es.path.logs"] = esLoggingDir;
		env["es.path.home"] = esHomePath;
		env["es.path.conf"] = pathConf;

		return startupInfo;
	}

	private static string GetInfoFromOldConfigWhereExisted(DocumentInfo esServerSettings)
	{
		var configDirectory = Path.Combine(esServerSettings.UserFolder(), "EsWorkspace");

		// An existing workspace is reused as is; its config is copied only when the folder is
		// first created, so a workspace lacking config/jvm.options makes ReadJvmOptions fail.
		if (Directory.Exists(configDirectory))
		{
			return configDirectory;
		}

		Directory.EnsureExistence(configDirectory);

		Directory.Copy(esServerSettings.EsConfigDirectory(), configDirectory + "\\config", true);

		return configDirectory;
	}

	private static void AddHeapSetting(string parameterName, int? parameterValue, StringBuilder builder)
	{
	}

	private static bool ReadJvmOptions(string workspaceDirectory, out string fileText)
	{
		var filePath = Path.Combine(workspaceDirectory, "config", "jvm.options");
		// A missing options file is reported as failure with null text rather than an empty option
		// list.
		if (!System.IO.File.Exists(filePath))
		{
			fileText = null;
			return false;
		}

		var isXmsSettingFound = false;
		var isXmxSettingFound = false;
		var settingsTextBuilder = new StringBuilder();

		var lines = System.IO.File.ReadAllLines(filePath);
		for (var i = 0; i < lines.Length; i++)
		{
			var line = lines[i];
			// Blank lines and lines starting with '#' are skipped.
			if (string.IsNullOrEmpty(line) || line[0].Equals('#'))
			{
				continue;
			}

			var optionStartIndex = 0;
			// A leading digit marks a version-prefixed option. For "8:-Xms1g", ':' is at 1, so
			// options start at 2. line[0] is not preceded by a digit check here;
			// line[optionStartIndex - 2] = '8' is a digit, so length 1 is parsed, giving 8. For
			// "11:-X", ':' is at 2 and "11" is parsed. For "9-:-X", '-' before ':' drops one more
			// character, giving "9".
			if (char.IsDigit(line[0]))
			{
				optionStartIndex = line.IndexOf(':', 0) + 1;
				if (!int.TryParse(line.Substring(0, char.IsDigit(line[optionStartIndex - 2]) ? (optionStartIndex - 1) : (optionStartIndex - 2)),
						out var version))
				{
					continue;
				}

				// Only options prefixed for version 8 are kept; all other versioned lines are
				// dropped.
				if (version != 8)
				{
					continue;
				}
			}

			var frontLine = line.Substring(optionStartIndex);
			if (string.IsNullOrEmpty(frontLine))
			{
				continue;
			}

			if (frontLine.StartsWith(EsXmsJvmOptionName, StringComparison.InvariantCulture))
			{
				isXmsSettingFound = true;
			}
			else if (frontLine.StartsWith(EsXmxJvmOptionName, StringComparison.InvariantCulture))
			{
				isXmxSettingFound = true;
			}

			// Kept options are joined with single spaces; the result begins the java command line.
			settingsTextBuilder
				.Append(frontLine)
				.Append(" ");
		}

		IAnalysisSettings analysisSettings = AppServices.AnalysisSettings;

		if (!isXmsSettingFound)
		{
			AddHeapSetting(EsXmsJvmOptionName, analysisSettings?.EsXmsJvmParameter, settingsTextBuilder);
		}

		if (!isXmxSettingFound)
		{
			AddHeapSetting(EsXmxJvmOptionName, analysisSettings?.EsXmxJvmParameter, settingsTextBuilder);
		}

		fileText = settingsTextBuilder.ToString();
		return true;
	}
}
