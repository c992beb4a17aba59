using EvidenceCenter.Base;

/// <summary>
/// Stand-in for the memory capture device driver, which does not exist here: no capture device is
/// ever found, so every capture fails without writing a file.
/// </summary>
public sealed class RamCapturer : IRamCapturer
{
    private ProgressCallback _progressChanged;

    public void OnProgressChanged(ProgressCallback handler)
    {
        _progressChanged += handler;
    }

    public TaskStatus CaptureRam(string targetFolder, out string ramFilePath, ICancellableTask cancelable)
    {
        ramFilePath = string.Empty;
        return TaskStatus.Failed;
    }
}
