/*
 * Three SQLite database descriptors, each fixing a file name, a SQL script subfolder and an
 * ordered list of creation and upgrade scripts for the shared SqliteDatabaseInstance base. The
 * remote connection database can be built only through OpenOrCreate, which may return null instead
 * of an instance. Its BeginTransaction resets task status through a logged handler. The social
 * graph and timeline databases are protobuf contracts with public constructors, and they also
 * report a DbGroup.
 */
using System;
using System.IO;
using ProtoBuf;

namespace EvidenceCenter.Database.Sqlite
{
    /// <summary>
    /// Has no DbGroup override, unlike the other two classes here.
    /// </summary>
    public sealed class RemoteConnectionDatabaseInstance : SqliteDatabaseInstance
    {
        [NonSerialized]
        internal string cachedFolder;

        public override string Name
        {
            get
            {
                return "remoteconnection.db";
            }
        }

        protected override string SqlSubFolder
        {
            get
            {
                return "remoteconnection";
            }
        }

        public override UpgradeScript[] DbCreationScripts
        {
            get
            {
                return this.creationScripts;
            }
        }

        /// <summary>
        /// Order matters: after createdb.sql, each upgrade script starts at the version the
        /// previous one ends at. For example, 10_0_4790_0 goes to 10_0_4908_0, and the next script
        /// starts at 10_0_4908_0. The chain ends at 10_15_12801_0, which is the same final version
        /// as the other two databases.
        /// </summary>
        private readonly UpgradeScript[] creationScripts = new UpgradeScript[]
        {
            new UpgradeScript("createdb.sql", false),
            new UpgradeScript("Upgrade__10_0_4790_0__10_0_4908_0.sql", false),
            new UpgradeScript("Upgrade__10_0_4908_0__10_0_5727_0.sql", false),
            new UpgradeScript("Upgrade__10_0_5727_0__10_2_6421_0.sql", false),
            new UpgradeScript("Upgrade__10_2_6421_0__10_6_6867_0.sql", false),
            new UpgradeScript("Upgrade__10_6_6867_0__10_7_7015_0.sql", false),
            new UpgradeScript("Upgrade__10_7_7015_0__10_8_7530_0.sql", false),
            new UpgradeScript("Upgrade__10_8_7530_0__10_12_9882_0.sql", false),
            new UpgradeScript("Upgrade__10_12_9882_0__10_15_12691_0.sql", false),
            new UpgradeScript("Upgrade__10_15_12691_0__10_15_12801_0.sql", false)
        };

        /// <summary>
        /// Private, so callers must go through OpenOrCreate and its null checks.
        /// </summary>
        private RemoteConnectionDatabaseInstance(IReadOnlySource source) : base(source)
        {
        }

        /// <summary>
        /// Returns null when the file is absent and create is false, or when the base fails to
        /// initialize. Otherwise it returns an open instance that the caller must dispose.
        /// </summary>
        public static RemoteConnectionDatabaseInstance OpenOrCreate(IReadOnlySource source, bool create)
        {
            RemoteConnectionDatabaseInstance result;
            // The file name is repeated here rather than read from Name, so both must change
            // together. The file is looked for directly inside the folder named by source.Name.
            if (!create && !File.Exists(Path.Combine(source.Name, "remoteconnection.db")))
            {
                result = null;
            }
            else
            {
                RemoteConnectionDatabaseInstance instance = new RemoteConnectionDatabaseInstance(source);
                // A half-built instance is disposed before returning null, so a failed open does
                // not leave a resource held.
                if (!instance.IsInitialized)
                {
                    instance.Dispose();
                    result = null;
                }
                else
                {
                    result = instance;
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps ResetTasks in SafeLoggedHandler with this instance's Logger. It also passes a
        /// NotPossibleToInit status that carries the current Version.
        /// </summary>
        public override DatabaseUpdateStatus BeginTransaction()
        {
            return Fennetor.Core.Logging.ExceptionHelper.SafeLoggedHandler<DatabaseUpdateStatus>(this.Logger, new Func<DatabaseUpdateStatus>(this.ResetTasks), new DatabaseUpdateStatus(EvidenceCenter.Base.Db.DatabaseUpdateCodes.NotPossibleToInit, this.Version), null, null);
        }

        private DatabaseUpdateStatus ResetTasks()
        {
            // Returns Default only after the task status reset finishes.
            DatabaseHelper.ResetTaskStatus(this);
            return DatabaseUpdateStatus.Default;
        }
    }

    /// <summary>
    /// Name returns the same literal as DatabaseFileName.
    /// </summary>
    [ProtoContract]
    public sealed class SocialGraphDatabaseInstance : SqliteDatabaseInstance
    {
        public const string DatabaseFileName = "socialgraph.db";

        [NonSerialized]
        internal string cachedFolder;

        public override string Name
        {
            get
            {
                return "socialgraph.db";
            }
        }

        public override DbGroup DbGroup
        {
            get
            {
                return DbGroup.Social;
            }
        }

        protected override string SqlSubFolder
        {
            get
            {
                return "social";
            }
        }

        public override UpgradeScript[] DbCreationScripts
        {
            get
            {
                return this.creationScripts;
            }
        }

        /// <summary>
        /// After createdb.sql, the two upgrades chain from 7_6_1642_0 through 10_0_4595_0 to
        /// 10_15_12801_0.
        /// </summary>
        private readonly UpgradeScript[] creationScripts = new UpgradeScript[]
        {
            new UpgradeScript("createdb.sql", false),
            new UpgradeScript("Upgrade__7_6_1642_0__10_0_4595_0.sql", false),
            new UpgradeScript("Upgrade__10_0_4595_0__10_15_12801_0.sql", false)
        };

        /// <summary>
        /// This parameterless constructor gives no source to the base, unlike the overload below.
        /// </summary>
        public SocialGraphDatabaseInstance()
        {
        }

        public SocialGraphDatabaseInstance(IReadOnlySource source) : base(source)
        {
        }
    }

    [ProtoContract]
    public sealed class TimelineDatabaseInstance : SqliteDatabaseInstance
    {
        public const string DatabaseFileName = "timeline.db";

        [NonSerialized]
        internal string cachedFolder;

        public override string Name
        {
            get
            {
                return "timeline.db";
            }
        }

        public override DbGroup DbGroup
        {
            get
            {
                return DbGroup.Timeline;
            }
        }

        protected override string SqlSubFolder
        {
            get
            {
                return "timeline";
            }
        }

        public override UpgradeScript[] DbCreationScripts
        {
            get
            {
                return this.creationScripts;
            }
        }

        /// <summary>
        /// The upgrades chain without gaps from 7_6_1641_0 to 10_15_12801_0. Each script's target
        /// version is the next script's start version, for example 8_6_2305_0 to 10_0_4595_0 and
        /// then 10_0_4595_0 to 10_1_6387_0.
        /// </summary>
        private readonly UpgradeScript[] creationScripts = new UpgradeScript[]
        {
            new UpgradeScript("createdb.sql", false),
            new UpgradeScript("Upgrade__7_6_1641_0__7_6_1642_0.sql", false),
            new UpgradeScript("Upgrade__7_6_1642_0__7_6_1655_0.sql", false),
            new UpgradeScript("Upgrade__7_6_1655_0__8_6_2305_0.sql", false),
            new UpgradeScript("Upgrade__8_6_2305_0__10_0_4595_0.sql", false),
            new UpgradeScript("Upgrade__10_0_4595_0__10_1_6387_0.sql", false),
            new UpgradeScript("Upgrade__10_1_6387_0__10_12_9593_0.sql", false),
            new UpgradeScript("Upgrade__10_12_9593_0__10_12_9810_0.sql", false),
            new UpgradeScript("Upgrade__10_12_9810_0__10_15_12801_0.sql", false)
        };

        /// <summary>
        /// Creates an instance without a source, as the social graph class also allows.
        /// </summary>
        public TimelineDatabaseInstance()
        {
        }

        public TimelineDatabaseInstance(IReadOnlySource source) : base(source)
        {
        }
    }
}
