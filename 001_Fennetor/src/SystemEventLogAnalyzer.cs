/*
 * Decides whether a file is an event log and records matching files in a SystemEventLogProfile. A
 * name-suffix filter runs first, then the opened file must pass a binary check, a recycle-bin
 * header check or a text check for .001 to .005 files. MatchesFile and ProcessFile both call
 * IsEventLog, so a file is opened and checked again when it is processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Analyzers;

/// <inheritdoc />
internal sealed class SystemEventLogAnalyzer : ExtensionMatchedProfile<SystemEventLogProfile> {
    private const string EventLogExtension = ".evtx";

    private const string LegacyEventLogExtension = ".evt";

    private const string EventLogName = "log";

    /// <summary>
    /// Only the two extensions go to the base list; the bare "log" suffix is checked in IsEventLog
    /// alone.
    /// </summary>
    public SystemEventLogAnalyzer() : base(new ExtensionListBase(new[] { EventLogExtension, LegacyEventLogExtension })) {
    }

    /// <inheritdoc />
    protected override IProfile CreateProfile(string location) => new SystemEventLogProfile(location);

    /// <inheritdoc />
    protected override bool MatchesFile(FileInfo fileInfo, ITaskLogger context) => IsEventLog(fileInfo, context);

    /// <inheritdoc />
    protected override int ProcessFile(SystemEventLogProfile profile, FileInfo fileInfo, ITaskLogger context) {
        // Returns how many items were added to the profile, 0 or 1.
        if (!IsEventLog(fileInfo, context)) {
            return 0;
        }

        profile.ContainsItem(fileInfo);
        return 1;
    }

    private bool IsEventLog(FileInfo fileInfo, ITaskLogger context) {
        var name = fileInfo.Name;
        if (string.IsNullOrEmpty(name)) {
            return false;
        }

        // Filters by name before opening the file: "app.log" passes on the "log" suffix, and
        // "notes.txt" is rejected without any I/O.
        if (!NameMatcher.EndsWith(name, EventLogExtension)
            && !NameMatcher.EndsWith(name, LegacyEventLogExtension)
            && !NameMatcher.EndsWith(name, EventLogName))
            return false;

        using (FileStream fs = fileInfo.OpenRead()) {
            if (fs == null) {
                context.LogMessage(
                    "Exception occurred during analyzing log file {0} - this is most probably caused by fact, that file is corrupted or that it is log file from Windows version that we don't currently support.",
                    fileInfo.FullName);
                return false;
            }

            // The || short-circuits, so later checks run only when earlier ones fail, and the text
            // check rewinds the stream itself.
            return FileValidator.CheckStream(fs)
                   || RecycleBinReader.HasValidHeader(fs)
                   || IsEventLogTextBasedFormat(fs, fileInfo.Name);
        }
    }

    /// <summary>
    /// Compared with Path.GetExtension, which keeps the leading dot, so "System.003" yields ".003"
    /// and matches.
    /// </summary>
    internal static readonly IReadOnlyCollection<string> SupportedFileNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase) {
                                                                                                                    ".001",
                                                                                                                    ".002",
                                                                                                                    ".003",
                                                                                                                    ".004",
                                                                                                                    ".005"
                                                                                                                  };

    private static bool IsEventLogTextBasedFormat(FileStream fs, string fileName) {
      try {
        // On a non-seekable stream Seek throws, and the catch turns that into false.
        if (fs != null && fs.CanRead && fs.Seek(0, System.IO.SeekOrigin.Begin) == 0) {
          if (!SupportedFileNames.Contains(Path.GetExtension(fileName))) {
            return false;
          }

          // Disposing the StreamReader also closes fs; this is the last check on the stream, so
          // nothing reads it afterward.
          using (var streamReader = new StreamReader(fs)) {
            var firstLine = streamReader.ReadLine();
            if (!string.IsNullOrEmpty(firstLine)) {
              // Splitting on single spaces keeps empty fields: "a  b c" gives ["a", "", "b", "c"],
              // so index 2 is "b".
              var splitted = firstLine.Split(' ');
              if (splitted.Length >= 3) {
                return DateTime.TryParse(splitted[2], out var dt);
              }
            }
          }
        }
      }
      catch (Exception) {
        return false;
      }

      return false;
    }

    public static bool IsMatchingFile(FileInfo file) {
        // A null file gives null, and ?? turns it into true, so both null and missing files return
        // false.
        if (!file?.Exists ?? true) {
            return false;
        }

        // Unlike IsEventLog, this applies no name-suffix filter and no header checks, only the
        // text-based check.
        using (FileStream fs = file.OpenRead()) {
            return IsEventLogTextBasedFormat(fs, file.Name);
        }
    }
}
