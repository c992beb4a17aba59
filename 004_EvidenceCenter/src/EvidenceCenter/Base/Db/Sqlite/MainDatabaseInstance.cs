/*
 * Describes one SQLite database file, cases.db, by overriding the members a SqliteDatabaseInstance
 * subclass supplies: its name, its database group, an SQL subfolder, a precompiled dump file name
 * and an ordered list of 260 creation scripts. The connection check first runs the base check.
 * Only if that passes does it open cases.db under the given customer data path and write one
 * freshly generated GUID into the Guid column of every Cases row. Any exception from that write is
 * logged and returned as false instead of being thrown. Instances are built either empty or from
 * an IReadOnlySource passed to the base class.
 */
using System;
using System.IO;
using EvidenceCenter;
using EvidenceCenter.Database;
using EvidenceCenter.Database.Sqlite;

namespace EvidenceCenter.Base.Db.Sqlite
{
	/// <summary>
	/// Marks the type as a protobuf-net contract, but no member declared here carries a ProtoMember
	/// attribute, so this declaration adds no contract fields of its own.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public sealed class MainDatabaseInstance : SqliteDatabaseInstance
	{
		/// <summary>
		/// File name reported for this database. CheckConnection builds its path from a separate
		/// literal with the same text, so renaming the file means changing both places.
		/// </summary>
		public override string Name
		{
			get { return "cases.db"; }
		}

		/// <summary>
		/// Places this instance in DbGroup.Main. Like every override here it returns a constant, so
		/// all instances report the same group.
		/// </summary>
		public override DbGroup DbGroup
		{
			get { return DbGroup.Main; }
		}

		/// <summary>
		/// Fixed relative folder name handed to the base class as this database's SQL subfolder. It
		/// is a single name, not a full path.
		/// </summary>
		protected override string SqlSubFolder
		{
			get { return "main"; }
		}

		/// <summary>
		/// Name of the precompiled database file reported to the base class. It is constant across
		/// instances and separate from the cases.db name.
		/// </summary>
		protected override string PrecompiledDbName
		{
			get { return "dump.dat"; }
		}

		/// <summary>
		/// Returns the instance field itself rather than a copy, with the scripts in the exact
		/// order they are listed in the initializer below.
		/// </summary>
		public override UpgradeScript[] DbCreationScripts
		{
			get { return creationScripts; }
		}

		/// <summary>
		/// Extends the base connection check with a write test. The result is true only when the
		/// base check passes and the update against cases.db finishes without an exception.
		/// </summary>
		protected override bool CheckConnection(string customerDataPath, string licenseString)
		{
			// The base check runs first. When it fails, the method returns at once, and cases.db
			// is never opened or changed.
			if (!base.CheckConnection(customerDataPath, licenseString))
			{
				return false;
			}

			// The try block covers building the path and connection string, opening the
			// connection, and running the update. A failure in any of these steps ends in the
			// catch block.
			try
			{
				// The statement has no WHERE clause, so every row of Cases receives the same new
				// GUID. For example, a table with three cases ends with all three holding one
				// identical value. An empty table gives zero affected rows and still counts as
				// success.
				const string sql = "update Cases set Guid = @guid";
				// The path is rebuilt from customerDataPath and a literal file name. It does not
				// use Name or CachedPath.
				var path = Path.Combine(customerDataPath, "cases.db");
				// The inherited helper turns the file path into the connection string that
				// OpenConnection expects.
				var connectionString = CreateConnectionString(path);

				// Both using blocks dispose the command and the connection before the catch block
				// runs, even when the update throws.
				using (var conn = OpenConnection(connectionString))
				{
					using (var q = CreateCommandFor(sql, conn, null))
					{
						// setup the parameters
						var guid = QueryFormatter.MakeParameter("guid", Guid.NewGuid());
						// The parameter name guid matches the @guid placeholder. Guid.NewGuid
						// yields a new value on each call of CheckConnection, so two successful
						// checks leave different GUIDs in the table.
						q.Parameters.Add(guid);
						// The affected-row count is discarded. Only an exception marks the check
						// as failed.
						q.ExecuteNonQuery();
					}
				}
			}
			catch (Exception ex)
			{
				// Logs the exception with a fixed message, then reports failure through the return
				// value; the exception is not rethrown. A partly applied update is not rolled back
				// here.
				Logger.LogError("Case GUID changing in cases.db failed", ex);
				return false;
			}

			// Reached only when the base check passed and the update ran without throwing.
			return true;
		}

		/// <summary>
		/// Ordered list of 260 entries, numbered 001 through 260 with no gaps. The second
		/// constructor argument is true only for entries 071, 096 and 121 and false for all the
		/// others. A new script appended at the end with the next number keeps the numbering
		/// continuous and leaves the earlier order untouched.
		/// </summary>
		private readonly UpgradeScript[] creationScripts = new UpgradeScript[]
		{
			new UpgradeScript("20210903_001.sql", false),
			new UpgradeScript("20210903_002.sql", false),
			new UpgradeScript("20210903_003.sql", false),
			new UpgradeScript("20210903_004.sql", false),
			new UpgradeScript("20210903_005.sql", false),
			new UpgradeScript("20210903_006.sql", false),
			new UpgradeScript("20210903_007.sql", false),
			new UpgradeScript("20210903_008.sql", false),
			new UpgradeScript("20210903_009.sql", false),
			new UpgradeScript("20210903_010.sql", false),
			new UpgradeScript("20210903_011.sql", false),
			new UpgradeScript("20210903_012.sql", false),
			new UpgradeScript("20210903_013.sql", false),
			new UpgradeScript("20210903_014.sql", false),
			new UpgradeScript("20210903_015.sql", false),
			new UpgradeScript("20210903_016.sql", false),
			new UpgradeScript("20210903_017.sql", false),
			new UpgradeScript("20210903_018.sql", false),
			new UpgradeScript("20210903_019.sql", false),
			new UpgradeScript("20210903_020.sql", false),
			new UpgradeScript("20210903_021.sql", false),
			new UpgradeScript("20210903_022.sql", false),
			new UpgradeScript("20210903_023.sql", false),
			new UpgradeScript("20210903_024.sql", false),
			new UpgradeScript("20210903_025.sql", false),
			new UpgradeScript("20210903_026.sql", false),
			new UpgradeScript("20210903_027.sql", false),
			new UpgradeScript("20210903_028.sql", false),
			new UpgradeScript("20210903_029.sql", false),
			new UpgradeScript("20210903_030.sql", false),
			new UpgradeScript("20210903_031.sql", false),
			new UpgradeScript("20210903_032.sql", false),
			new UpgradeScript("20210903_033.sql", false),
			new UpgradeScript("20210903_034.sql", false),
			new UpgradeScript("20210903_035.sql", false),
			new UpgradeScript("20210903_036.sql", false),
			new UpgradeScript("20210903_037.sql", false),
			new UpgradeScript("20210903_038.sql", false),
			new UpgradeScript("20210903_039.sql", false),
			new UpgradeScript("20210903_040.sql", false),
			new UpgradeScript("20210903_041.sql", false),
			new UpgradeScript("20210903_042.sql", false),
			new UpgradeScript("20210903_043.sql", false),
			new UpgradeScript("20210903_044.sql", false),
			new UpgradeScript("20210903_045.sql", false),
			new UpgradeScript("20210903_046.sql", false),
			new UpgradeScript("20210903_047.sql", false),
			new UpgradeScript("20210903_048.sql", false),
			new UpgradeScript("20210903_049.sql", false),
			new UpgradeScript("20210903_050.sql", false),
			new UpgradeScript("20210903_051.sql", false),
			new UpgradeScript("20210903_052.sql", false),
			new UpgradeScript("20210903_053.sql", false),
			new UpgradeScript("20210903_054.sql", false),
			new UpgradeScript("20210903_055.sql", false),
			new UpgradeScript("20210903_056.sql", false),
			new UpgradeScript("20210903_057.sql", false),
			new UpgradeScript("20210903_058.sql", false),
			new UpgradeScript("20210903_059.sql", false),
			new UpgradeScript("20210903_060.sql", false),
			new UpgradeScript("20210903_061.sql", false),
			new UpgradeScript("20210903_062.sql", false),
			new UpgradeScript("20210903_063.sql", false),
			new UpgradeScript("20210903_064.sql", false),
			new UpgradeScript("20210903_065.sql", false),
			new UpgradeScript("20210903_066.sql", false),
			new UpgradeScript("20210903_067.sql", false),
			new UpgradeScript("20210903_068.sql", false),
			new UpgradeScript("20210903_069.sql", false),
			new UpgradeScript("20210903_070.sql", false),
			new UpgradeScript("20210903_071.sql", true),
			new UpgradeScript("20210903_072.sql", false),
			new UpgradeScript("20210903_073.sql", false),
			new UpgradeScript("20210903_074.sql", false),
			new UpgradeScript("20210903_075.sql", false),
			new UpgradeScript("20210903_076.sql", false),
			new UpgradeScript("20210903_077.sql", false),
			new UpgradeScript("20210903_078.sql", false),
			new UpgradeScript("20210903_079.sql", false),
			new UpgradeScript("20210903_080.sql", false),
			new UpgradeScript("20210903_081.sql", false),
			new UpgradeScript("20210903_082.sql", false),
			new UpgradeScript("20210903_083.sql", false),
			new UpgradeScript("20210903_084.sql", false),
			new UpgradeScript("20210903_085.sql", false),
			new UpgradeScript("20210903_086.sql", false),
			new UpgradeScript("20210903_087.sql", false),
			new UpgradeScript("20210903_088.sql", false),
			new UpgradeScript("20210903_089.sql", false),
			new UpgradeScript("20210903_090.sql", false),
			new UpgradeScript("20210903_091.sql", false),
			new UpgradeScript("20210903_092.sql", false),
			new UpgradeScript("20210903_093.sql", false),
			new UpgradeScript("20210903_094.sql", false),
			new UpgradeScript("20210903_095.sql", false),
			new UpgradeScript("20210903_096.sql", true),
			new UpgradeScript("20210903_097.sql", false),
			new UpgradeScript("20210903_098.sql", false),
			new UpgradeScript("20210903_099.sql", false),
			new UpgradeScript("20210903_100.sql", false),
			new UpgradeScript("20210903_101.sql", false),
			new UpgradeScript("20210903_102.sql", false),
			new UpgradeScript("20210903_103.sql", false),
			new UpgradeScript("20210903_104.sql", false),
			new UpgradeScript("20210903_105.sql", false),
			new UpgradeScript("20210903_106.sql", false),
			new UpgradeScript("20210903_107.sql", false),
			new UpgradeScript("20210903_108.sql", false),
			new UpgradeScript("20210903_109.sql", false),
			new UpgradeScript("20210903_110.sql", false),
			new UpgradeScript("20210903_111.sql", false),
			new UpgradeScript("20210903_112.sql", false),
			new UpgradeScript("20210903_113.sql", false),
			new UpgradeScript("20210903_114.sql", false),
			new UpgradeScript("20210903_115.sql", false),
			new UpgradeScript("20210903_116.sql", false),
			new UpgradeScript("20210903_117.sql", false),
			new UpgradeScript("20210903_118.sql", false),
			new UpgradeScript("20210903_119.sql", false),
			new UpgradeScript("20210903_120.sql", false),
			new UpgradeScript("20210903_121.sql", true),
			new UpgradeScript("20210903_122.sql", false),
			new UpgradeScript("20210903_123.sql", false),
			new UpgradeScript("20210903_124.sql", false),
			new UpgradeScript("20210903_125.sql", false),
			new UpgradeScript("20210903_126.sql", false),
			new UpgradeScript("20210903_127.sql", false),
			new UpgradeScript("20210903_128.sql", false),
			new UpgradeScript("20210903_129.sql", false),
			new UpgradeScript("20210903_130.sql", false),
			new UpgradeScript("20210903_131.sql", false),
			new UpgradeScript("20210903_132.sql", false),
			new UpgradeScript("20210903_133.sql", false),
			new UpgradeScript("20210903_134.sql", false),
			new UpgradeScript("20210903_135.sql", false),
			new UpgradeScript("20210903_136.sql", false),
			new UpgradeScript("20210903_137.sql", false),
			new UpgradeScript("20210903_138.sql", false),
			new UpgradeScript("20210903_139.sql", false),
			new UpgradeScript("20210903_140.sql", false),
			new UpgradeScript("20210903_141.sql", false),
			new UpgradeScript("20210903_142.sql", false),
			new UpgradeScript("20210903_143.sql", false),
			new UpgradeScript("20210903_144.sql", false),
			new UpgradeScript("20210903_145.sql", false),
			new UpgradeScript("20210903_146.sql", false),
			new UpgradeScript("20210903_147.sql", false),
			new UpgradeScript("20210903_148.sql", false),
			new UpgradeScript("20210903_149.sql", false),
			new UpgradeScript("20210903_150.sql", false),
			new UpgradeScript("20210903_151.sql", false),
			new UpgradeScript("20210903_152.sql", false),
			new UpgradeScript("20210903_153.sql", false),
			new UpgradeScript("20210903_154.sql", false),
			new UpgradeScript("20210903_155.sql", false),
			new UpgradeScript("20210903_156.sql", false),
			new UpgradeScript("20210903_157.sql", false),
			new UpgradeScript("20210903_158.sql", false),
			new UpgradeScript("20210903_159.sql", false),
			new UpgradeScript("20210903_160.sql", false),
			new UpgradeScript("20210903_161.sql", false),
			new UpgradeScript("20210903_162.sql", false),
			new UpgradeScript("20210903_163.sql", false),
			new UpgradeScript("20210903_164.sql", false),
			new UpgradeScript("20210903_165.sql", false),
			new UpgradeScript("20210903_166.sql", false),
			new UpgradeScript("20210903_167.sql", false),
			new UpgradeScript("20210903_168.sql", false),
			new UpgradeScript("20210903_169.sql", false),
			new UpgradeScript("20210903_170.sql", false),
			new UpgradeScript("20210903_171.sql", false),
			new UpgradeScript("20210903_172.sql", false),
			new UpgradeScript("20210903_173.sql", false),
			new UpgradeScript("20210903_174.sql", false),
			new UpgradeScript("20210903_175.sql", false),
			new UpgradeScript("20210903_176.sql", false),
			new UpgradeScript("20210903_177.sql", false),
			new UpgradeScript("20210903_178.sql", false),
			new UpgradeScript("20210903_179.sql", false),
			new UpgradeScript("20210903_180.sql", false),
			new UpgradeScript("20210903_181.sql", false),
			new UpgradeScript("20210903_182.sql", false),
			new UpgradeScript("20210903_183.sql", false),
			new UpgradeScript("20210903_184.sql", false),
			new UpgradeScript("20210903_185.sql", false),
			new UpgradeScript("20210903_186.sql", false),
			new UpgradeScript("20210903_187.sql", false),
			new UpgradeScript("20210903_188.sql", false),
			new UpgradeScript("20210903_189.sql", false),
			new UpgradeScript("20210903_190.sql", false),
			new UpgradeScript("20210903_191.sql", false),
			new UpgradeScript("20210903_192.sql", false),
			new UpgradeScript("20210903_193.sql", false),
			new UpgradeScript("20210903_194.sql", false),
			new UpgradeScript("20210903_195.sql", false),
			new UpgradeScript("20210903_196.sql", false),
			new UpgradeScript("20210903_197.sql", false),
			new UpgradeScript("20210903_198.sql", false),
			new UpgradeScript("20210903_199.sql", false),
			new UpgradeScript("20210903_200.sql", false),
			new UpgradeScript("20210903_201.sql", false),
			new UpgradeScript("20210903_202.sql", false),
			new UpgradeScript("20210903_203.sql", false),
			new UpgradeScript("20210903_204.sql", false),
			new UpgradeScript("20210903_205.sql", false),
			new UpgradeScript("20210903_206.sql", false),
			new UpgradeScript("20210903_207.sql", false),
			new UpgradeScript("20210903_208.sql", false),
			new UpgradeScript("20210903_209.sql", false),
			new UpgradeScript("20210903_210.sql", false),
			new UpgradeScript("20210903_211.sql", false),
			new UpgradeScript("20210903_212.sql", false),
			new UpgradeScript("20210903_213.sql", false),
			new UpgradeScript("20210903_214.sql", false),
			new UpgradeScript("20210903_215.sql", false),
			new UpgradeScript("20210903_216.sql", false),
			new UpgradeScript("20210903_217.sql", false),
			new UpgradeScript("20210903_218.sql", false),
			new UpgradeScript("20210903_219.sql", false),
			new UpgradeScript("20210903_220.sql", false),
			new UpgradeScript("20210903_221.sql", false),
			new UpgradeScript("20210903_222.sql", false),
			new UpgradeScript("20210903_223.sql", false),
			new UpgradeScript("20210903_224.sql", false),
			new UpgradeScript("20210903_225.sql", false),
			new UpgradeScript("20210903_226.sql", false),
			new UpgradeScript("20210903_227.sql", false),
			new UpgradeScript("20210903_228.sql", false),
			new UpgradeScript("20210903_229.sql", false),
			new UpgradeScript("20210903_230.sql", false),
			new UpgradeScript("20210903_231.sql", false),
			new UpgradeScript("20210903_232.sql", false),
			new UpgradeScript("20210903_233.sql", false),
			new UpgradeScript("20210903_234.sql", false),
			new UpgradeScript("20210903_235.sql", false),
			new UpgradeScript("20210903_236.sql", false),
			new UpgradeScript("20210903_237.sql", false),
			new UpgradeScript("20210903_238.sql", false),
			new UpgradeScript("20210903_239.sql", false),
			new UpgradeScript("20210903_240.sql", false),
			new UpgradeScript("20210903_241.sql", false),
			new UpgradeScript("20210903_242.sql", false),
			new UpgradeScript("20210903_243.sql", false),
			new UpgradeScript("20210903_244.sql", false),
			new UpgradeScript("20210903_245.sql", false),
			new UpgradeScript("20210903_246.sql", false),
			new UpgradeScript("20210903_247.sql", false),
			new UpgradeScript("20210903_248.sql", false),
			new UpgradeScript("20210903_249.sql", false),
			new UpgradeScript("20210903_250.sql", false),
			new UpgradeScript("20210903_251.sql", false),
			new UpgradeScript("20210903_252.sql", false),
			new UpgradeScript("20210903_253.sql", false),
			new UpgradeScript("20210903_254.sql", false),
			new UpgradeScript("20210903_255.sql", false),
			new UpgradeScript("20210903_256.sql", false),
			new UpgradeScript("20210903_257.sql", false),
			new UpgradeScript("20210903_258.sql", false),
			new UpgradeScript("20210903_259.sql", false),
			new UpgradeScript("20210903_260.sql", false)
		};

		/// <summary>
		/// Holds the same table name that the update statement in CheckConnection spells out
		/// literally, so the two must stay in step if the table is renamed.
		/// </summary>
		private const string CasesTableName = "Cases";

		/// <summary>
		/// Excluded from runtime serialization by NonSerialized, and internal, so other code in the
		/// same assembly can read or assign it directly.
		/// </summary>
		[System.NonSerialized]
		internal string CachedPath;
		/// <summary>
		/// Holds the same column name that the update statement writes the new GUID into.
		/// </summary>
		private const string GuidColumnName = "Guid";

		/// <summary>
		/// Parameterless constructor that leaves all setup to the base class's parameterless
		/// constructor.
		/// </summary>
		public MainDatabaseInstance()
		{
		}

		/// <summary>
		/// Passes the source straight to the base constructor. This class keeps no reference to it
		/// of its own.
		/// </summary>
		public MainDatabaseInstance(IReadOnlySource source)
			: base(source)
		{
		}
	}
}
