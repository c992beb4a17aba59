/*
 * Describes the cross-case SQLite database. Open2 is its only public way to open one over a
 * source, because the source-taking constructor is private. Its script list has no createdb.sql,
 * and its first upgrade starts from version 0_0_0_0.
 */
using System.IO;

using EvidenceCenter.Base.Db;

using ProtoBuf;

namespace EvidenceCenter.Database.Sqlite
{
    [ProtoContract]
    public sealed class CrossCaseDatabaseInstance : SqliteDatabaseInstance
    {
        [System.NonSerialized]
        internal string dbFilePath;

        public override string Name => "cross-case.db";
        protected override string SqlSubFolder => "cross-case";

        public override UpgradeScript[] DbCreationScripts => scripts;
        private readonly UpgradeScript[] scripts =
        {
            new UpgradeScript("Upgrade__0_0_0_0__9_5_3415_0.sql", false),
            new UpgradeScript("Upgrade__9_5_3415_0__10_0_4595_0.sql", false),
            new UpgradeScript("Upgrade__10_0_4595_0__10_0_5248_0.sql", false),
        };

        public CrossCaseDatabaseInstance()
        {
        }

        private CrossCaseDatabaseInstance(IReadOnlySource source) : base(source)
        {
        }

        public static CrossCaseDatabaseInstance Open2(
            IReadOnlySource source,
            bool            createIfMissing)
        {
            // The file is looked for in the folder named by source.Name; when createIfMissing is
            // true, a missing file does not stop the method.
            bool missing = !File.Exists(Path.Combine(source.Name, "cross-case.db"));
            if (!createIfMissing && missing)
                return null;

            CrossCaseDatabaseInstance instance = new CrossCaseDatabaseInstance(source);
            if (instance.IsInitialized)
                return instance;

            // An instance whose IsInitialized is false is disposed before null is returned, so
            // callers get either a ready instance or null.
            using (instance)
            {
                return null;
            }
        }
    }
}
