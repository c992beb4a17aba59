/*
 * Wraps a locally launched Elasticsearch server as a child process handle, and the base class
 * drives it through the overrides here. Start or CreateDefault launch the server on a free
 * loopback port and return an instance only when the launch succeeds. CreateProcess relaunches the
 * server from the same settings. Protobuf carries the current address, the ready-event name and
 * the log path.
 */
using System;
using System.Diagnostics;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Network;
using Elasticsearch.Net;
using EvidenceCenter.Base;
using Nest;
using ProtoBuf;
using EvidenceCenter.Helpers;

namespace Fennetor.Search.Elasticsearch.Runtime
{
	[ProtoContract]
	public sealed class ElasticsearchServerProcess : ChildProcessHandle
	{
		private const string EngineName = "Elasticsearch engine";

		/// <summary>
		/// Launch settings kept for relaunches; this field is not a ProtoMember, so protobuf does
		/// not carry it.
		/// </summary>
		private readonly DocumentInfo settings;

		[ProtoMember(1, Name = "Ip")]
		private string ip;

		[ProtoMember(2, Name = "Port")]
		private string port;

		[ProtoMember(3, Name = "LogFilePath")]
		private string logFilePath;

		[ProtoMember(4, Name = "ServerReadyEventName")]
		private string serverReadyEventName;

		[NonSerialized]
		internal string scratchText;

		protected override string ServerReadyEventName
		{
			get
			{
				return serverReadyEventName;
			}
			set
			{
				serverReadyEventName = value;
			}
		}

		protected override bool ShouldBeAlive
		{
			get
			{
				return true;
			}
		}

		protected override int InvalidResponsesMaxCount
		{
			get
			{
				return 100;
			}
		}

		protected override string Name
		{
			get
			{
				return "Elasticsearch engine";
			}
		}

		private string Url
		{
			get
			{
				return "http://" + ip + ":" + port;
			}
		}

		public ElasticClient Client
		{
			get
			{
				// A new client is built on each access from the current Url, so it follows the new
				// port after a relaunch; each request may run for up to two minutes.
				ConnectionSettings connectionSettings = new ConnectionSettings(new Uri(Url));
				connectionSettings.RequestTimeout(new TimeSpan(0, 2, 0));
				return new ElasticClient(connectionSettings);
			}
		}

		[Obsolete("Used for serialization")]
		public ElasticsearchServerProcess()
		{
		}

		private ElasticsearchServerProcess(DocumentInfo info, Process process, ProcessJob job, IBasicLogger logger)
			: base(process, job, logger)
		{
			ip = info.Host();
			port = info.ServerPort();
			settings = info;
		}

		protected override bool CheckConnection()
		{
			ClusterHealthResponse clusterHealthResponse = Client.Cluster.Health();
			// An invalid response, for example when no server is listening, counts as not
			// connected; green or yellow health counts as connected, and red does not.
			if (!clusterHealthResponse.IsValid)
			{
				return false;
			}
			Health health = clusterHealthResponse.Status;
			if (health == Health.Green)
			{
				return true;
			}
			return health == Health.Yellow;
		}

		protected override Process CreateProcess(ProcessJob job)
		{
			Process process = LaunchProcess(settings, job, Logger);
			// LaunchProcess has already written a new port into settings; ip and port are copied
			// only when a process started, so a failed relaunch keeps the previous address.
			if (process != null)
			{
				ip = settings.Host();
				port = settings.ServerPort();
			}
			return process;
		}

		protected override void StopProcess(Process process)
		{
			ProcessHelper.StopProcess(process, Logger, Name);
		}

		[ProtoBeforeSerialization]
		private void PrepareToSerialize()
		{
			logFilePath = Logger.LogFile;
		}

		[ProtoAfterDeserialization]
		private void InitLogger()
		{
			// Runs after protobuf fills the fields and points a new BasicLogger at the log path
			// saved before serialization.
			Logger = new BasicLogger(logFilePath, false);
		}

		public static ElasticsearchServerProcess CreateDefault(IHistoryRecord record, ProcessJob job, IBasicLogger logger)
		{
			// Fills the folder paths from case storage and the executable's locations; host and
			// port are left for LaunchProcess to set.
			DocumentInfo info = new DocumentInfo();
			info.SetCaseGuid(record.Guid());
			info.SetTempFolder(Path.GetTempPath());
			info.SetArchitectureFolder(AppPaths.GetExecutableArchitectureFolder());
			info.SetJvmFolder(CaseStorage.GetJvmFolderPath());
			info.SetElasticFolder(CaseStorage.GetElasticFolderPath());
			info.SetIndexFolder(CaseStorage.GetIndexFolderPath());
			info.SetResourcesFolder(AppPaths.GetExecutableResourcesFolder());
			info.SetOptionsFolder(AppPaths.GetExecutableOptionsFolder());
			return Start(info, job, logger);
		}

		public static ElasticsearchServerProcess Start(DocumentInfo info, ProcessJob job, IBasicLogger logger)
		{
			Process process = LaunchProcess(info, job, logger);
			// A failed launch returns null instead of an instance, and the error has already been
			// logged.
			if (process == null)
			{
				return null;
			}
			return new ElasticsearchServerProcess(info, process, job, logger);
		}

		/// <summary>
		/// Picks a fresh free port on every launch, so a restart through CreateProcess overwrites
		/// the port in settings and CreateProcess copies it into ip and port.
		/// </summary>
		private static Process LaunchProcess(DocumentInfo info, ProcessJob job, IBasicLogger logger)
		{
			Process result;
			try
			{
				// Port and host are written into info before StartServer receives it; the
				// constructor and CreateProcess later read them back from info.
				info.ServerPort(TextUtil.ToInvariantString(ServerUtils.GetAvailablePort()));
				info.Host("127.0.0.1");
				Process process = ElasticsearchLauncher.StartServer(info, logger);
				ChildProcessHandle.AddProcessToJob(process, job, logger, "Elasticsearch engine");
				result = process;
			}
			catch (Exception ex)
			{
				// Any exception from the port lookup, the launch or the job assignment is logged
				// here and becomes a null result.
				logger.LogError("ES server cannot start: " + ex.Message);
				result = null;
			}
			return result;
		}

		public static bool ValidatePaths(IBasicLogger logger, string jrePath, string elasticPath)
		{
			// The checks run in order and stop at the first failure, so only that one failure is
			// logged.
			if (!Directory.Exists(jrePath))
			{
				logger.LogError("JRE is not found");
				return false;
			}
			if (!Directory.Exists(elasticPath))
			{
				logger.LogError("Elasticsearch binary data is not found");
				return false;
			}
			if (!Path.IsLatinBasedWindowsPath(elasticPath))
			{
				logger.LogError("The search engine can not be initialized because the elasticsearch binary path [" + elasticPath + "] contains non-English characters. Please move the program to the appropriate folder and try again");
				return false;
			}
			return true;
		}
	}
}
