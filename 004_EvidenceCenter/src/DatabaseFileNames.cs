/*
 * Holds fixed database file names and checks whether the cases database file is present in a given
 * folder.
 */
using System.IO;

public static class DatabaseFileNames {
   public const string AggregateDataFile = "aggregatedata.db";
   public const string CarvedDataFile = "carveddata.db";
   public const string CrossCaseFile = "cross-case.db";
   public const string DistributedTasksFile = "distributed.tasks.db";
   public const string MailFile = "mail.db";
   public const string CasesFile = "cases.db";
   public const string RemoteConnectionFile = "remoteconnection.db";
   public const string SocialGraphFile = "socialgraph.db";
   public const string TimelineFile = "timeline.db";

   /// <summary>
   /// File.Exists returns false rather than throwing for a missing, inaccessible or invalid path.
   /// </summary>
   public static bool CasesDatabaseExists(string folder) {
      return File.Exists(Path.Combine(folder, DatabaseFileNames.CasesFile));
   }
}
