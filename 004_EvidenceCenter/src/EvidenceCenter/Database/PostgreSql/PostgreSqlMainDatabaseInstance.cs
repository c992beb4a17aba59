/*
 * Defines the PostgreSQL instance for the main database: its name is fixed to "main", its group to
 * Main, and its schema is built by an ordered chain of SQL upgrade scripts. The parameterless
 * constructor exists for ProtoBuf deserialization, while other callers pass extraction options to
 * the base class.
 */
using Fennetor.IO;
using ProtoBuf;
using System;

namespace EvidenceCenter.Database.PostgreSql
{
    [ProtoContract]
    public sealed class PostgreSqlMainDatabaseInstance : PostgreSqlDatabaseInstance
    {
        public const string MainDatabaseId = "main";

        /// <summary>
        /// Each script name gives a from and a to version, and each script starts where the
        /// previous one ends, so the array order is the run order.
        /// </summary>
        private readonly UpgradeScript[] creationScripts = new UpgradeScript[7]
        {
            new UpgradeScript("Upgrade__0_0_0_0__10_17_12911_0.sql", false),
            new UpgradeScript("Upgrade__10_17_12911_0__20_0_13205_0.sql", false),
            new UpgradeScript("Upgrade__20_0_13205_0__20_0_13369_0.sql", false),
            new UpgradeScript("Upgrade__20_0_13369_0__20_0_13440_0.sql", false),
            new UpgradeScript("Upgrade__20_0_13440_0__20_0_13441_0.sql", false),
            new UpgradeScript("Upgrade__20_0_13441_0__20_0_13442_0.sql", false),
            new UpgradeScript("Upgrade__20_0_13442_0__20_0_13590_0.sql", false)
        };

        [NonSerialized]
        internal string legacyTag;

        public override string Name => "main";

        public override DbGroup DbGroup => DbGroup.Main;

        public override UpgradeScript[] DbCreationScripts => creationScripts;

        [Obsolete("Used for serialization")]
        public PostgreSqlMainDatabaseInstance()
        {
        }

        public PostgreSqlMainDatabaseInstance(IExtractionOptions options)
            : base(options)
        {
        }
    }
}
