/*
 * Detects and loads macOS autorun and scheduled-task profiles from a volume, with one small
 * analyzer class per source: cron tab folders, launchd agent and daemon folders, disabled launchd
 * plists and the install history plist. Each analyzer supplies a search heuristic telling its base
 * class which folder or file names to look for, and a load or create method that wraps the match
 * in a profile. The cron analyzer also registers ScanStream, which reads a candidate file's lines
 * and accepts it only when one line looks like a cron schedule. The nested field checks all share
 * one range test that splits lists, ranges and steps and checks each piece against the same
 * bounds.
 */
using System;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.DataModel.SystemFiles.Mac;
using Stream = System.IO.Stream;

/// <summary>
/// Finds cron tab folders by name, then keeps only files that ScanStream accepts. Loading is
/// inherited from the base class.
/// </summary>
internal sealed class CronTabAnalyzer : ScheduledTaskAnalyzerBase
{
    private const string TabsPath = "private/var/at/tabs";
    private const string TabsFolder = "tabs";

    public override AnalyzerVersion Version
    {
        get { return new AnalyzerVersion {Build = 0, Major = 10, Minor = 15, Version = 0}; }
    }

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            var p = new ProfileSearchHeuristic();
            p.FolderNameHeuristics.Add(new FilenameHeuristic("private/var/at/tabs"));
            p.Validators.Add(ScanStream);
            return p;
        }
    }
}

internal sealed class InstallHistoryAnalyzer : FileSystemProfileSource<InstalledAppsProfile>
{
    private const string InstallHistoryFileName = "InstallHistory.plist";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get { return ProfileSearchHeuristic.CreateFilenameBased("InstallHistory.plist"); }
    }

    public override AnalyzerVersion Version
    {
        get { return new AnalyzerVersion {Build = 0, Major = 10, Minor = 0, Version = 0}; }
    }

    /// <summary>
    /// The profile records the file's full path, while the name shown comes from DisplayName rather
    /// than the file.
    /// </summary>
    protected override InstalledAppsProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
    {
        return new InstalledAppsProfile(this, file.FullName, DisplayName);
    }
}

internal sealed class DefaultProfileAnalyzer : FilenameProfileBase
{
    protected override string GetProfileName()
    {
        return ProfileHelper.TransformText("", 19);
    }

    public override AnalyzerVersion Version
    {
        get { return new AnalyzerVersion {Build = 0, Major = 10, Minor = 0, Version = 0}; }
    }

    protected override ProfileKind3 GetRegistryReader()
    {
        return ProfileKind3.MacOs;
    }
}

internal sealed class LaunchdAutorunAnalyzer : ProfileFinder<AutorunApplicationProfile>
{
    private const string LaunchAgentsFolder = "LaunchAgents";
    private const string LaunchDaemonsFolder = "LaunchDaemons";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            var p = new ProfileSearchHeuristic();
            p.FolderNameHeuristics.Add(new FilenameHeuristic("LaunchAgents"));
            p.FolderNameHeuristics.Add(new FilenameHeuristic("LaunchDaemons"));
            return p;
        }
    }

    public override AnalyzerVersion Version
    {
        get { return new AnalyzerVersion {Build = 0, Major = 10, Minor = 15, Version = 0}; }
    }

    /// <summary>
    /// Produces one profile per matched LaunchAgents or LaunchDaemons folder, named after that
    /// folder.
    /// </summary>
    protected override AutorunApplicationProfile CreateProfile(IVolume context, DirectoryInfo directory)
    {
        return new AutorunApplicationProfile(this, directory, directory.Name);
    }
}

internal sealed class DisabledLaunchdAnalyzer : FileSystemProfileSource<AutorunApplicationProfile>
{
    private const string DisabledPrefix = "disabled.";
    private const string PlistExtension = ".plist";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            var p = new ProfileSearchHeuristic();
            // Matches only file names that carry both the "disabled." prefix and the ".plist"
            // extension.
            p.FilenameHeuristics.Add(new FilenameHeuristic("disabled.", ".plist"));
            return p;
        }
    }

    public override AnalyzerVersion Version
    {
        get { return new AnalyzerVersion {Build = 0, Major = 10, Minor = 15, Version = 0}; }
    }

    protected override AutorunApplicationProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
    {
        return new AutorunApplicationProfile(this, file, DisplayName);
    }
}

internal abstract class ScheduledTaskAnalyzerBase : FileSystemProfileSource<AutorunApplicationProfile>
{
    private const char StepSeparator = '/';
    private const char ListSeparator = ',';
    private const char RangeSeparator = '-';
    private const char AssignmentChar = '=';
    private const string Wildcard = "*";
    internal const string CommentMarker = "#";
    internal const int MaxFieldCount = 6;
    internal static readonly string[] AllowedKeys;

    /// <summary>
    /// Returns true at the first line that is an allowed key or whose first five fields pass the
    /// time checks. Returns false at the first plain, non-comment, non-assignment line that fails,
    /// once more than 50 lines have been counted, or when the stream ends without a match. The
    /// StreamReader disposes the stream it was given.
    /// </summary>
    protected static bool ScanStream(Stream stream)
    {
        var lineCount = 0;
        using (var reader = new StreamReader(stream))
        {
            string text;
            while ((text = reader.ReadLine()) != null)
            {
                // Blank lines and lines with this prefix are counted but never decide the result.
                if (string.IsNullOrEmpty(text) || NameMatcher.StartsWith(text, ProfileHelper.TransformText("", 8)))
                {
                    lineCount++;
                    continue;
                }

                text = text.TrimStart(new[] {' ', '\t'});
                var isCommented = NameMatcher.StartsWith(text, "#");
                // The marker is stripped so a commented-out schedule is still parsed and can still
                // count as a match.
                text = NameMatcher.TrimMarker(text, "#", StringComparison.InvariantCulture).TrimStart(new[] {' ', '\t'});
                var fields = text.Split(new[] {' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0)
                {
                    lineCount++;
                    continue;
                }

                var isKeyword = AllowedKeys.Contains(fields[0]);
                var hasAssignment = text.Contains('=');

                // Short lines are rejected unless they are comments, assignments or keywords,
                // which may legitimately have fewer fields.
                if (fields.Length < 6 && !hasAssignment && !isKeyword && !isCommented)
                {
                    return false;
                }

                if (isKeyword)
                {
                    return true;
                }

                // For "30 2 1 6 0 cmd": 30 is within 0..59, 2 within 0..23, 1 within 1..31, 6
                // within 1..12 and 0 within 0..7, so the file is accepted.
                if (IsMinuteField(fields[0]) && IsHourField(fields[1]) && IsDayField(fields[2]) &&
                    IsMonthField(fields[3]) && IsWithinLimit(fields[4]))
                {
                    return true;
                }

                // The count includes lines skipped earlier, so a file whose first lines are all
                // blank or comments also reaches this limit.
                if (lineCount++ > 50)
                {
                    return false;
                }

                // A plain line that failed the time checks ends the scan. Comments and assignments
                // let it continue to the next line.
                if (!isCommented && !hasAssignment)
                {
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Splits on every separator at once, so "1-5,10" becomes "1", "5" and "10". Each piece is then
    /// checked on its own with the same bounds.
    /// </summary>
    private static bool IsInRange(string value, int lowerBound, int upperBound)
    {
        var validator = new RangeValidator {LowerBound = lowerBound, UpperBound = upperBound};
        var parts = value.Split(new[] {'-', ',', '/'});
        if (parts.Length > 1)
        {
            // With more than one piece, every piece must pass. An empty piece such as the one from
            // "1,,2" does not parse as a number.
            return parts.All(validator.Matches);
        }

        if (NameMatcher.MatchesWildcard(value, "#"))
        {
            return true;
        }

        int number;
        if (!int.TryParse(value, out number))
        {
            return false;
        }

        // Both bounds are inclusive: with 0..59, 59 passes and 60 fails.
        if (number < validator.LowerBound)
        {
            return false;
        }

        return number <= validator.UpperBound;
    }

    internal static bool IsMinuteField(string value)
    {
        return IsInRange(value, 0, 59);
    }

    internal static bool IsHourField(string value)
    {
        return IsInRange(value, 0, 23);
    }

    internal static bool IsDayField(string value)
    {
        return IsInRange(value, 1, 31);
    }

    internal static bool IsMonthField(string value)
    {
        return IsInRange(value, 1, 12);
    }

    /// <summary>
    /// Checks the fifth schedule field, accepting 0 through 7 inclusive.
    /// </summary>
    internal static bool IsWithinLimit(string value)
    {
        return IsInRange(value, 0, 7);
    }

    protected override AutorunApplicationProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
    {
        // Scheduled-task profiles are named after the file itself.
        return new AutorunApplicationProfile(this, file, file.Name);
    }

    protected ScheduledTaskAnalyzerBase()
    {
    }

    static ScheduledTaskAnalyzerBase()
    {
        AllowedKeys = new[] {"#", "#", "#", "#", "#", "#", "#", "#"};
    }

    /// <summary>
    /// Carries the bounds so the multi-piece case can hand Matches to All. Each call runs IsInRange
    /// again on a single piece.
    /// </summary>
    private sealed class RangeValidator
    {
        public int LowerBound;
        public int UpperBound;

        internal bool Matches(string value)
        {
            return IsInRange(value, LowerBound, UpperBound);
        }
    }
}
