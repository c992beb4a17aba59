using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Fennetor.Core.Logging;
using Fennetor.IO.Interfaces;
using EvidenceCenter.Database;

namespace Fennetor.IO.Model.Common
{
	/// <summary>
	/// Common functionality and type implementations for IO model classes.
	/// IO model classes make IO functionality testable - accessing files
	/// and folders through the model abstracts the access mechanism, so
	/// it can be mocked for tests.
	/// </summary>
	public class CommonIoEngineModel : IIoEngineModel
	{
		private readonly string postgresBinFolderName;
		private readonly string sqliteModelFolderName;
		private readonly string postgresModelFolderName;
		private readonly string postgresFolderName;
		private readonly string postgresDataPath;
		private readonly string sqliteModelPath;
		private IBasicLogger theLogger;
		private string caseDataRootDir;
		private readonly string appDataRootDir;
		private const string AppDataAssemblyFolder = "Roaming";
		private const string UserDocumentsFolder = "Documents";
		public const string IoIndexFolder = "IoIndex";

		/// <summary>
		/// Initializes a new instance of the <see cref="CommonIoEngineModel" /> class.
		/// </summary>
		/// <param name="info">The <see cref="IIoEngineModel" /> required configuration info.
		/// </param>
		/// <param name="isChildProcess"> if we are FennetorIO running as a child process from Extractor</param>
		public CommonIoEngineModel(ConfigurationInfo info, bool isChildProcess)
		{
			appDataRootDir = info.AppDataRootDir;
			postgresFolderName = info.PostgresFolderName;
			postgresBinFolderName = info.PostgresBinFolderName;
			sqliteModelFolderName = info.SqliteModelFolderName;
			postgresModelFolderName = info.PostgresModelFolderName;
			// Both paths are fixed at construction and rooted at Path.ApplicationExecutableFolder,
			// not at AppDataRootDir, so they do not follow per-user settings.
			postgresDataPath = Path.Combine(Path.ApplicationExecutableFolder, PostgresFolderName);


			// Sqlite mode uses this folder directly, while the Postgres model folder is nested
			// under the Postgres data path (see GetDbModelFolder).
			sqliteModelPath = Path.Combine(Path.ApplicationExecutableFolder, SqliteModelFolderName);
		}

		/// <summary>
		/// Gets the name of the bin folder in Postgres data path.
		/// </summary>
		/// <value>
		/// The name of the bin folder in Postgres data path.
		/// </value>
		private string PostgresBinFolderName
		{
			get
			{
				return postgresBinFolderName;
			}
		}

		/// <summary>
		/// Gets the name of the folder under the application folder with
		/// Sqlite model (in case that engine is running in Sqlite mode).
		/// </summary>
		/// <value>
		/// The name of the Sqlite model folder.
		/// </value>
		private string SqliteModelFolderName
		{
			get
			{
				return sqliteModelFolderName;
			}
		}

		/// <summary>
		/// Gets the name of the folder under Postgres data path with
		/// Psql model (in case that engine is running in Postgres mode).
		/// </summary>
		/// <value>
		/// The name of the Postgres model folder.
		/// </value>
		private string PostgresModelFolderName
		{
			get
			{
				return postgresModelFolderName;
			}
		}


		/// <summary>
		/// Gets a full path to an external Sqlite model folder.
		/// </summary>
		/// <value>
		/// The Sqlite model path.
		/// </value>
		private string SqliteModelPath
		{
			get
			{
				return sqliteModelPath;
			}
		}

		/// <summary>
		/// Gets the name of the Postgres folder.
		/// </summary>
		/// <value>
		/// The name of the Postgres folder.
		/// </value>
		public string PostgresFolderName
		{
			get { return postgresFolderName; }
		}


		/// <summary>
		/// Gets the path to the Postgres folder.
		/// </summary>
		/// <value>
		/// The path to the Postgres folder.
		/// </value>
		public string PostgresDataPath
		{
			get { return postgresDataPath; }
		}

		/// <summary>
		/// Gets the folder that contains Postgres executables.
		/// </summary>
		/// <value>
		/// The folder with Postgres executables.
		/// </value>
		public string PostgresBinDataPath
		{
			// Computed on each read from the two stored parts; the folder is not created or
			// checked.
			get { return Path.Combine(PostgresDataPath, PostgresBinFolderName); }
		}

		/// <summary>
		/// Gets the logger.
		/// </summary>
		/// <value>
		/// The logger that can be used to write debug messages.
		/// </value>
		public IBasicLogger Logger
		{
			get { return theLogger; }
			private set { theLogger = value; }
		}

		/// <summary>
		/// Null until InitializeCaseDataLayer runs; only that method sets it.
		/// </summary>
		public string CaseDataRootDir
		{
			get { return caseDataRootDir; }
			private set { caseDataRootDir = value; }
		}

		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings",
			Justification = "This is not an URI.")]
		public string AppDataRootDir
		{
			get { return appDataRootDir; }
		}

		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings",
			Justification = "This is not an URI.")]
		public string ApplicationData
		{
			get
			{
				// Every read creates the folder if it is absent, so this getter touches the file
				// system and may throw on an unwritable root.
				return Directory.EnsureExistence(Path.Combine(AppDataRootDir, AppDataAssemblyFolder));
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", 
			Justification = "This is not an URI.")]
		public string MyDocuments
		{
			get
			{
				// Like ApplicationData, this is a fixed subfolder of AppDataRootDir rather than
				// the system documents folder, and it is created on each read.
				return Directory.EnsureExistence(Path.Combine(AppDataRootDir, UserDocumentsFolder));
			}
		}

		public void SetAppToken(byte[] appToken)
		{
			return;
		}

		public void InitializeDecryptionSupport()
		{
		}

		/// <summary>
		/// The cache chunk arguments are accepted but not used by this model.
		/// </summary>
		public void InitializeCaseDataLayer(string caseFolder, IBasicLogger logger, uint cacheChunkNum, 
			uint cacheChunkLength, bool enableNativeLog = false)
		{
			CaseDataRootDir = caseFolder;
			// Only the IoIndex subfolder is created here; the case folder is assigned before it,
			// so CaseDataRootDir is set even if creating the folder throws.
			Directory.EnsureExistence(Path.Combine(caseFolder, IoIndexFolder));

			// The logger is replaced only after the case folder and index folder are in place, so
			// a failure there leaves the previous logger active.
			ChangeLogger(logger, enableNativeLog);
		}

		public void ChangeLogger(IBasicLogger logger, bool enableNativeLog = false)
		{
			// enableNativeLog is ignored here; only the managed logger is swapped. Passing null
			// leaves Logger null.
			Logger = logger;
		}

		public void ReleaseLogger()
		{
		}

		public string GetDbModelFolder(DbEngine dbEngine)
		{
			switch (dbEngine)
			{
				case DbEngine.Sqlite:
					return SqliteModelPath;

				case DbEngine.Postgres:
					// Postgres mode resolves to the model folder name inside PostgresDataPath.
					return Path.Combine(PostgresDataPath, PostgresModelFolderName);

				default:
					// Only Sqlite and Postgres have model folders; any other DbEngine value is
					// rejected rather than mapped to a default.
					throw new ArgumentOutOfRangeException("dbEngine", dbEngine, null);
			}
		}

		public void CleanTemporaryCopiedFiles()
		{
		}

		public void Shutdown()
		{
		}
	}
}
