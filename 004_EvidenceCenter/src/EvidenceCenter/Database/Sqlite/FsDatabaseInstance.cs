/*
 * Describes a file-system cache SQLite database whose file name is supplied per instance instead
 * of being fixed. It has its own precompiled database file name and a script list starting from
 * createFsCacheModel.sql, and everything else is left to the SqliteDatabaseInstance base.
 */
using EvidenceCenter.Base.Db;
using ProtoBuf;

namespace EvidenceCenter.Database.Sqlite
{
    [ProtoContract]
    public sealed class FsDatabaseInstance : SqliteDatabaseInstance
    {
        public override string Name => this.name;
        protected override string SqlSubFolder => "fs";

        /// <summary>
        /// Names the precompiled database file that this type supplies to the base in place of the
        /// inherited name.
        /// </summary>
        protected override string PrecompiledDbName => "fsCache.db.dat";

        public override UpgradeScript[] DbCreationScripts => this.scripts;
        private readonly UpgradeScript[] scripts =
        {
            new UpgradeScript("createFsCacheModel.sql", false),
            new UpgradeScript("Upgrade__9_5_3415_0__9_5_3416_0.sql", false),
            new UpgradeScript("Upgrade__9_5_3416_0__9_6_3544_0.sql", false),
            new UpgradeScript("Upgrade__9_6_3544_0__9_8_4376_0.sql", false),
            new UpgradeScript("Upgrade__9_8_4376_0__10_0_4595_0.sql", false),
            new UpgradeScript("Upgrade__10_0_4595_0__10_0_5248_0.sql", false),
            new UpgradeScript("Upgrade__10_0_5248_0__10_12_9931_0.sql", false),
            new UpgradeScript("Upgrade__10_12_9931_0__10_14_10523_0.sql", false),
            new UpgradeScript("Upgrade__10_14_10523_0__10_14_10939_0.sql", false),
            new UpgradeScript("Upgrade__10_14_10939_0__10_15_12801_0.sql", false),
            new UpgradeScript("Upgrade__10_15_12801_0__10_17_13215_0.sql", false),
        };

        /// <summary>
        /// Only the two-argument constructor sets this field, so an instance built with the
        /// parameterless constructor has a null Name.
        /// </summary>
        private readonly string name;

        [System.NonSerialized]
        internal string dbFilePath;

        public FsDatabaseInstance()
        {
        }

        public FsDatabaseInstance(
            string          name,
            IReadOnlySource source) : base(name, source)
        {
            // The same name goes to the base constructor and is kept here so the Name override can
            // return it.
            this.name = name;
        }
    }
}
