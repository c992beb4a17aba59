/*
 * Recognizes a chat database by its file name and its tables, and yields one profile for a file
 * that passes both checks. LoadProfiles runs once per candidate file: the name test comes first,
 * so the SQLite table check runs only on files that pass it.
 */
using System;
using System.Collections.Generic;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ConversationFinder : MessengerSearcherAltBase
{
  private const string DatabaseExtension = ".db";
  internal const string ConversationTableName = "conversation";
  internal const string ParticipantTableName = "particiapnt";
  internal const string PersonTableName = "person";
  /// <summary>
  /// Table names handed to the SQLite check; the file must contain every entry for a profile to be
  /// produced.
  /// </summary>
  private static readonly string[] TableNames = new string[3]
              {
      ProfileHelper.TransformText("", 6),
      ProfileHelper.TransformText("", 6),
      ProfileHelper.TransformText("", 6)
              };

  [NonSerialized]
  private string cachedName;

  protected override IEnumerable<ImProfile> LoadProfiles(
    IVolume evidence,
    DirectoryInfo directory,
    FileInfo info,
    IList<string> names,
    int maxDepth,
    IList<IProfile> existingProfiles,
    ITaskLogger platform)
  {
    // A name mismatch ends the sequence empty, so the table check never runs for that file.
    if (!NameMatcher.MatchesName(info.Name, "chatdatabase.db"))
    {
      yield break;
    }

    if (SqliteDatabase.FileContainsAllTables(info, TableNames, platform))
    {
      // The file's own name is passed as the profile's name argument.
      yield return ImProfileFactory.CreateFromFile(
        this,
        info,
        evidence,
        info.Name,
        "",
        "",
        ""
      );
    }
  }

  public override MessengerType GetMessengerType()
  {
    return MessengerType.Unistream;
  }
}
