/*
 * Describes the distributed tasks SQLite database and adds two resets around the base lifecycle.
 * CheckConnection runs the base check first, then empties three queue tables in the resulting
 * file, and deletes the whole file if that fails. BeginTransaction does not open a transaction
 * here. Instead it runs ResetDistributedState under a logging helper, which clears analysis ids
 * and task status through DatabaseHelper.
 */
using System;
using System.Data;
using System.IO;

using Fennetor.Core.Logging;

using EvidenceCenter.Base.Db;

using ProtoBuf;

namespace EvidenceCenter.Database.Sqlite
{
    [ProtoContract]
    public sealed class DistributedTasksDatabaseInstance : SqliteDatabaseInstance
    {
        [NonSerialized]
        internal string dbFilePath;

        public override string Name => "distributed.tasks.db";
        public override DbGroup DbGroup => DbGroup.Tasks;
        protected override string SqlSubFolder => "distributed";
        
        public override UpgradeScript[] DbCreationScripts => scripts;
        private readonly UpgradeScript[] scripts =
        {
            new UpgradeScript("createdb.sql", false),
            new UpgradeScript("Upgrade__7_6_1641_0__7_6_1642_0.sql", false),
            new UpgradeScript("Upgrade__7_6_1642_0__7_6_1655_0.sql", false),
            new UpgradeScript("Upgrade__7_6_1655_0__7_6_1667_0.sql", false),
            new UpgradeScript("Upgrade__7_6_1667_0__8_5_2273_0.sql", false),
            new UpgradeScript("Upgrade__8_5_2273_0__9_0_2390_0.sql", false),
            new UpgradeScript("Upgrade__9_0_2390_0__9_5_3252_0.sql", false),
            new UpgradeScript("Upgrade__9_5_3252_0__9_5_3408_0.sql", false),
            new UpgradeScript("Upgrade__9_5_3408_0__10_0_4595_0.sql", false),
            new UpgradeScript("Upgrade__10_0_4595_0__10_0_4735_0.sql", false),
            new UpgradeScript("Upgrade__10_0_4735_0__10_0_5094_0.sql", false),
            new UpgradeScript("Upgrade__10_0_5094_0__10_8_7530_0.sql", false),
            new UpgradeScript("Upgrade__10_8_7530_0__10_15_12801_0.sql", false),
        };

        public DistributedTasksDatabaseInstance()
        {
        }

        public DistributedTasksDatabaseInstance(IReadOnlySource source) : base(source)
        {
        }
        
        public override DatabaseUpdateStatus BeginTransaction()
        {
            // The NotPossibleToInit status carrying the current Version is handed to the helper as
            // the alternative result beside the reset delegate.
            return Fennetor.Core.Logging.ExceptionHelper.SafeLoggedHandler<DatabaseUpdateStatus>(this.Logger, new Func<DatabaseUpdateStatus>(this.ResetDistributedState), new DatabaseUpdateStatus(DatabaseUpdateCodes.NotPossibleToInit, Version), null, null);
        }

        protected override bool CheckConnection(
            string folder,
            string sourceFolder)
        {
            // A failed base check ends the method here, so nothing below touches the file.
            if (!base.CheckConnection(folder, sourceFolder))
                return false;

            string dbPath = Path.Combine(folder, this.Name);
            // As the trace message states, the base check can succeed without leaving the file in
            // place, and that case counts as failure.
            if (!File.Exists(dbPath))
            {
                this.Logger.Trace("Base copy operation succeeded, but file '{0}' is not created", new object[1]
                {
                    dbPath
                });
                return false;
            }

            try
            {
                string connectionString = SqliteDatabaseInstance.CreateConnectionString(dbPath);
                using (IDbConnection connection = this.OpenConnection(connectionString))
                {
                    // One command is reused for all three statements by swapping CommandText. The
                    // deletes run without a transaction, so a failure on a later table leaves the
                    // earlier ones already emptied, and the catch then removes the file anyway.
                    using (IDbCommand command = this.CreateCommandFor("", connection, null))
                    {
                        command.CommandText = "DELETE FROM PostProcessorQueue";
                        command.ExecuteNonQuery();
                        command.CommandText = "DELETE FROM EntityCalculationQueue";
                        command.ExecuteNonQuery();
                        command.CommandText = "DELETE FROM ContactCalculationQueueItem";
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("It's not possible to cleanup post processing queue gently. Hard reset approach will be applied.", ex);
                // Any exception while opening or clearing falls back to deleting the database
                // file, and the method still returns true with the file absent.
                File.Delete(dbPath);
            }
            return true;
        }

        private DatabaseUpdateStatus ResetDistributedState()
        {
            // Guid.Empty is passed as the analysis id, and the task status is reset after that
            // call.
            DatabaseHelper.UpdateByAnalysisId(this, Guid.Empty);
            DatabaseHelper.ResetTaskStatus(this);
            return DatabaseUpdateStatus.Default;
        }
    }
}
