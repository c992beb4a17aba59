using System;
using System.IO;
using System.Text;

/// <summary>
/// Server utils
/// </summary>
public static class PostgresServer
{
  public const string DataDirectoryName = "Data";
  const string postmaster = "postmaster.pid";
  const string config = "postgresql.conf";
  /// <summary>
  /// Default username
  /// </summary>
  public const string DefaultUser = "postgres";
  /// <summary>
  /// Default database
  /// </summary>
  public const string DefaultDatabase = "postgres";
  /// <summary>
  /// Localhost address
  /// </summary>
  public const string DefaultHost = "localhost";
  /// <summary>
  /// Database encoding
  /// </summary>
  public const string EncodingName = "UTF8";
  /// <summary>
  /// Full path to the database location
  /// </summary>
  /// <param name="location">Base location</param>
  public static string DataDirectory(string location)
  {
    return System.IO.Path.Combine(location, DataDirectoryName);
  }
  /// <summary>
  /// Full path to PID file
  /// </summary>
  /// <param name="location">Database location</param>
  public static string PidFilePath(string location)
  {
    return System.IO.Path.Combine(DataDirectory(location), postmaster);
  }
  /// <summary>
  /// Check whether database is running
  /// </summary>
  /// <param name="location">Database location</param>
  public static bool IsServerRunning(string location)
  {
    // Running is judged only by postgresql.conf existing under the data directory, not by the PID
    // file.
    return HasConfigFile(DataDirectory(location));
  }
  /// <summary>
  /// Check whether database data exists
  /// </summary>
  /// <param name="location">Database data folder</param>
  public static bool HasConfigFile(string location)
  {
    return File.Exists(System.IO.Path.Combine(location, config));
  }
  /// <summary>
  /// Disable database checkpoints
  /// </summary>
  /// <param name="location">Database location</param>
  public static void DisableLogCheckpoints(string location)
  {
    // Only this exact commented-out line is replaced; if the file spells it differently, nothing
    // changes and no error is raised.
    const string On = @"#log_checkpoints = on";
    const string Off = @"log_checkpoints = off";
    string cfg = System.IO.Path.Combine(location, config);
    string text = File.ReadAllText(cfg);
    text = text.Replace(On, Off);
    // UTF8Encoding(false) writes the file without a byte order mark.
    File.WriteAllText(cfg, text, new UTF8Encoding(false));
  }
  /// <summary>
  /// Get initdb command line arguments
  /// </summary>
  /// <param name="options">Server options</param>
  public static string InitDbCommand(IExtractionOptions options)
  {
    // Each value is wrapped in double quotes without escaping, so a value holding a double quote
    // breaks the command line.
    return @"initdb -D """ + options.Name + @""" -l """ + options.Password
      + @""" -o ""-U " + options.FileNamePattern + @" -E " + options.Culture + @" -A trust""";
  }
  /// <summary>
  /// Get start command line arguments
  /// </summary>
  /// <param name="options">Server options</param>
  public static string StartCommand(IExtractionOptions options)
  {
    // The -o string passes -F and the -p value through to the server process.
    return @"start -D """ + options.Name + @""" -l """ + options.Password + @""" -o ""-F -p " + options.OutputFolder + @"""";
  }
  /// <summary>
  /// Get stop command line arguments
  /// </summary>
  /// <param name="options">Server options</param>
  public static string StopCommand(IExtractionOptions options)
  {
    return @"stop -D """ + options.Name + @"""";
  }
}
