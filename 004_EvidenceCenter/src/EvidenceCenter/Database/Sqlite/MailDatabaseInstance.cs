/*
 * Describes the mail SQLite database: the fixed file name mail.db, the Mail group, the mail SQL
 * subfolder and the creation and upgrade scripts. Opening, creating and upgrading are left to the
 * SqliteDatabaseInstance base.
 */
using EvidenceCenter.Base.Db;

using ProtoBuf;

namespace EvidenceCenter.Database.Sqlite
{
    [ProtoContract]
    public sealed class MailDatabaseInstance : SqliteDatabaseInstance
    {
        /// <summary>
        /// NonSerialized keeps this field out of runtime serialization, and it carries no
        /// ProtoMember attribute, so protobuf does not write it either.
        /// </summary>
        [System.NonSerialized]
        internal string dbFilePath;

        public override string Name => "mail.db";
        public override DbGroup DbGroup => DbGroup.Mail;
        protected override string SqlSubFolder => "mail";
        public override UpgradeScript[] DbCreationScripts => scripts;
        /// <summary>
        /// createdb.sql comes first, and the upgrade scripts follow in ascending order of the
        /// versions in their names.
        /// </summary>
        private readonly UpgradeScript[] scripts = new[]
        {
            new UpgradeScript("createdb.sql", false),
            new UpgradeScript("Upgrade__7_4_1278_0__7_5_1591_0.sql", false),
            new UpgradeScript("Upgrade__7_6_1641_0__7_6_1642_0.sql", false),
            new UpgradeScript("Upgrade__8_0_1709_0__8_0_1725_0.sql", false),
            new UpgradeScript("Upgrade__8_0_1725_0__8_0_1776_0.sql", false),
            new UpgradeScript("Upgrade__8_0_1776_0__8_3_1830_0.sql", false),
            new UpgradeScript("Upgrade__8_3_1830_0__8_4_2056_0.sql", false),
            new UpgradeScript("Upgrade__8_4_2056_0__9_1_2595_0.sql", false),
            new UpgradeScript("Upgrade__9_1_2595_0__9_3_2705_0.sql", false),
            new UpgradeScript("Upgrade__9_3_2705_0__10_0_4595_0.sql", false),
            new UpgradeScript("Upgrade__10_0_4595_0__10_0_5248_0.sql", false),
            new UpgradeScript("Upgrade__10_0_5248_0__10_0_5352_0.sql", false),
            new UpgradeScript("Upgrade__10_0_5352_0__10_15_12801_0.sql", false),
            new UpgradeScript("Upgrade__10_15_12801_0__20_0_13369_0.sql", false)
        };

        /// <summary>
        /// The parameterless constructor leaves the source unset, while the other constructor
        /// passes the source on to the base.
        /// </summary>
        public MailDatabaseInstance()
        {
        }

        public MailDatabaseInstance(IReadOnlySource source) : base(source)
        {
        }
    }
}
