/*
 * Describes the SQLite database for carved data: a fixed file name, the Carved group, the SQL
 * subfolder and the ordered list of creation and upgrade scripts. The SqliteDatabaseInstance base
 * class consumes all of these, and this class adds no behaviour of its own, so opening, creating
 * and upgrading all happen in the base.
 */
using EvidenceCenter.Base.Db;
using ProtoBuf;

namespace EvidenceCenter.Database.Sqlite
{
    [ProtoContract]
    public sealed class CarvedDataDatabaseInstance : SqliteDatabaseInstance
    {
        [System.NonSerialized]
        internal string dbFilePath;

        public override string Name => "carveddata.db";
        public override DbGroup DbGroup => DbGroup.Carved;
        protected override string SqlSubFolder => "carved";
        public override UpgradeScript[] DbCreationScripts => scripts;
        /// <summary>
        /// createdb.sql comes first, and each later upgrade name starts from the version the
        /// previous one ends at.
        /// </summary>
        private readonly UpgradeScript[] scripts = new[]
        {
            new UpgradeScript("createdb.sql", false),
            new UpgradeScript("Upgrade__7_6_1641_0__7_6_1642_0.sql", false),
            new UpgradeScript("Upgrade__7_6_1642_0__8_3_1860_0.sql", false),
            new UpgradeScript("Upgrade__8_3_1860_0__8_5_2241_0.sql", false),
            new UpgradeScript("Upgrade__8_5_2241_0__9_5_3415_0.sql", false),
            new UpgradeScript("Upgrade__9_5_3415_0__10_0_4595_0.sql", false),
            new UpgradeScript("Upgrade__10_0_4595_0__10_0_5019_0.sql", false),
            new UpgradeScript("Upgrade__10_0_5019_0__10_0_5352_0.sql", false),
            new UpgradeScript("Upgrade__10_0_5352_0__10_15_12801_0.sql", false),
            new UpgradeScript("Upgrade__10_15_12801_0__20_0_13369_0.sql", false),
        };

        public CarvedDataDatabaseInstance()
        {
        }

        public CarvedDataDatabaseInstance(IReadOnlySource source) : base(source)
        {
        }
    }
}
