/*
 * Derives the ffmpeg and ffprobe executable paths from a tool folder fixed at construction, and
 * checks whether they and the output folder exist; the paths are recombined on every access.
 */
using System;
using Fennetor.IO;

public class ToolLocator
{
    private const string FFMPEG = "ffmpeg.exe";
    private const string FFPROBE = "ffprobe.exe";
    private readonly string executablesPath;
    private readonly string resourcesPath;
    [NonSerialized] internal string CachedState;

    public ToolLocator(string executablesPath, string resourcesPath)
    {
        this.executablesPath = executablesPath;
        this.resourcesPath = resourcesPath;
    }

    public string FfmpegPath => Path.Combine(this.ExecutablesPathInternal, FFMPEG);
    public string FfprobePath => Path.Combine(this.ExecutablesPathInternal, FFPROBE);
    public string ToolsRoot => this.ExecutablesPathInternal;
    /// <summary>
    /// The output directory is the resourcesPath passed to the constructor, not a separate setting.
    /// </summary>
    public string OutputDirectoryPath => this.resourcesPath;
    public bool HasFfmpeg() => File.Exists(this.FfmpegPath);
    public bool HasFfprobe() => File.Exists(this.FfprobePath);
    public bool OutputDirectoryExists() => Directory.Exists(this.OutputDirectoryPath);

    private string ExecutablesPathInternal => this.executablesPath;
}
