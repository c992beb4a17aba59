using EvidenceCenter.Base;

/// <summary>
/// Captures the computer's memory into a file in the target folder.
/// </summary>
public interface IRamCapturer
{
    void OnProgressChanged(ProgressCallback handler);

    TaskStatus CaptureRam(string targetFolder, out string ramFilePath, ICancellableTask cancelable);
}
