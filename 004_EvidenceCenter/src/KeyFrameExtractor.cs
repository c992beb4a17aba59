/*
 * Walks a video file frame by frame through native OpenCV capture calls and fingerprints each
 * sampled frame into 256 values. Each fingerprint is compared with the previous sampled frame's by
 * Euclidean distance, and a key-frame event is raised when that distance exceeds a threshold.
 * Callers register handlers and set the interval and threshold, then call ExtractKeyFrames, which
 * loops over GetImage until end of video and fires a progress event after each sampled frame. When
 * OpenCV reports a negative frame count, LibVLC's media duration is used to estimate it.
 * TryGetThumbnail is a separate path that delegates to LocatorFactory.
 */
using System;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Video.View;
using LibVLCSharp.Shared;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

internal sealed class KeyFrameExtractor
{
    private readonly ICancellable terminationScope;
    private readonly TaskStatusAccumulator status;
    private KeyFrameHandler frameEvent;
    private ProgressHandler processProgressChanged;
    private FinishedHandler processFinish;

    /// <summary>
    /// Seconds between sampled frames. At 0, or when shorter than one frame's duration, every frame
    /// is examined.
    /// </summary>
    private double frameInterval;

    /// <summary>
    /// Distance above which a frame counts as a key frame. Left at 0, any nonzero difference from
    /// the previous sampled frame qualifies.
    /// </summary>
    private double similarityThreshold;

    private double processedFrames;

    private readonly IBasicLogger logger;

    /// <summary>
    /// Fingerprint of the last sampled frame. It is overwritten on every sampled frame, and both
    /// arrays must be 256 long because CalcSimilarity and SetBaseFingerprint index them in step.
    /// </summary>
    private readonly double[] basicBytes = new double[256];
    private readonly double[] NextFrameFingerprint = new double[256];

    public delegate void KeyFrameHandler(KeyFrame frame);

    public delegate void ProgressHandler(double progress);

    public delegate void FinishedHandler();

    private enum ExtractionResult
    {
        Completed = 0,
        EndOfVideo = 1,
        Failed = 2,
    }

    public KeyFrameExtractor(IBasicLogger logger, TaskStatusAccumulator status = null, ICancellable terminationScope = null)
    {
        this.logger = logger;
        this.terminationScope = terminationScope;
        this.status = status;
    }

    public void AddKeyFrameHandler(KeyFrameHandler handler)
    {
        frameEvent += handler;
    }

    public void RemoveKeyFrameHandler(KeyFrameHandler handler)
    {
        frameEvent -= handler;
    }

    public void AddProgressHandler(ProgressHandler handler)
    {
        processProgressChanged += handler;
    }

    public void RemoveProgressHandler(ProgressHandler handler)
    {
        processProgressChanged -= handler;
    }

    public void AddFinishedHandler(FinishedHandler handler)
    {
        processFinish += handler;
    }

    public void RemoveFinishedHandler(FinishedHandler handler)
    {
        processFinish -= handler;
    }

    /// <summary>
    /// Returns before the try when the path is empty or missing, so finished handlers do not fire
    /// in that case. Every return inside the try reaches the finally that closes the capture and
    /// fires them.
    /// </summary>
    public void ExtractKeyFrames(IVideo video, string physicalPath)
    {
        var fileName = video.GuiFriendlyFilePath;

        if (string.IsNullOrEmpty(physicalPath))
        {
            logger.Trace("[Video {0}] Physical path '{1}' is not found for file '{2}'", video.Id, physicalPath, video.GuiFriendlyFilePath);
            return;
        }

        if (!System.IO.File.Exists(physicalPath))
        {
            logger.Trace("[Video {0}] Physical path '{1}' is not found for file '{2}'", video.Id, physicalPath, video.GuiFriendlyFilePath);
            return;
        }

        // Starts from a zero handle so the finally block can test it even if OpenCapture throws.
        var hCapture = new NativeHandleHolder();
        hCapture.Handle = IntPtr.Zero;

        try
        {
            logger.Trace("Initializing a capturing process from video file '{0}'", fileName);
            hCapture = OpenCvNative.OpenCapture(physicalPath);

            if (hCapture.Handle == IntPtr.Zero)
            {
                var localStatus = status;
                localStatus?.FailureOccurred();
                logger.LogError(
                    "Failed to extract keyframes from {0}. This error usually means that you do not have correct codec for this video type.",
                    fileName);
                return;
            }

            logger.Trace("Capturing process on '{0}' successful", fileName);

            var fps = (int) OpenCvNative.GetProperty(hCapture, 5);
            logger.Trace("Frames per sec: {0}", fps);

            var frameCount = (long) OpenCvNative.GetProperty(hCapture, 7);

            // A negative count triggers a duration-based estimate from LibVLC.
            if (frameCount < 0)
                frameCount = GetVLCFrameCount(physicalPath, fps, fileName);

            // A zero count is logged but does not return. GetImage then reports EndOfVideo on its
            // first call, because frameNumber 0 >= frameCount 0.
            if (frameCount <= 0)
            {
                logger.LogError("Failed to extract keyframes from {0} as codec reports 0 frames inside",
                    fileName);
                status?.FailureOccurred();
            }

            logger.Trace("Total of frames: {0}", frameCount);

            // The first sampled frame after frame 1 is the first whose time reaches one interval.
            // With an interval of 2 s at 25 fps, frame 2 (0.08 s) is skipped and frame 50 (2.0 s)
            // is processed, which moves nextFrameTime to 4.
            var nextFrameTime = frameInterval;

            long i = 0;
            processedFrames = 0;

            logger.Trace("Starting extraction process on '{0}'", fileName);

            // The loop ends only on EndOfVideo or an exception. Failed moves on to the next frame.
            while (true)
            {
                var imageStatus = GetImage(ref hCapture, ref i, ref nextFrameTime, frameCount, fps);

                switch (imageStatus)
                {
                    case ExtractionResult.Completed:
                        status?.SuccessItem();
                        break;
                    case ExtractionResult.Failed:
                        logger.LogError(
                            "[Video {0}] Cannot process frame {1}/{2} for file '{3}'",
                            video.Id, i,
                            frameCount, fileName);
                        status?.FailureOccurred();
                        break;
                    case ExtractionResult.EndOfVideo:
                        status?.SuccessItem();
                        return;
                }
            }
        }
        catch
        {
            // Catches errors raised outside GetImage, for example by OpenCapture or GetProperty,
            // since GetImage handles its own exceptions.
            logger.LogError(
                "[Video {0}] Failed to extract keyframes from {1}. This error usually means that you do not have correct codec for this video type",
                video.Id, fileName);
            status?.FailureOccurred();
        }
        finally
        {
            // The nested finally makes finished handlers run even if CloseCapture throws.
            try
            {
                if (hCapture.Handle != IntPtr.Zero)
                    OpenCvNative.CloseCapture(ref hCapture);
            }
            finally
            {
                if (processFinish != null)
                    processFinish();
            }
        }
    }

    public void SetSimilarityThreshold(double threshold)
    {
        similarityThreshold = threshold;
    }

    /// <summary>
    /// Copies values instead of keeping a reference, because NextFrameFingerprint is refilled for
    /// the next frame.
    /// </summary>
    private void SetBaseFingerprint(double[] bytes)
    {
        for (var i = 0; i < basicBytes.Length; i++)
            basicBytes[i] = bytes[i];
    }

    /// <summary>
    /// Euclidean distance, where 0 means identical fingerprints. Arrays differing by 3 in one bin
    /// and 4 in another give 5.
    /// </summary>
    private double CalcSimilarity(double[] bytes)
    {
        double result = 0;

        for (var i = 0; i < basicBytes.Length; i++)
            result += (basicBytes[i] - bytes[i])*(basicBytes[i] - bytes[i]);

        return Math.Sqrt(result);
    }

    /// <summary>
    /// Invokes without a null check, so a key-frame handler must be registered before extraction
    /// starts.
    /// </summary>
    private void OnProcess(KeyFrame image)
    {
        frameEvent(image);
    }

    /// <summary>
    /// Same precondition as above: a progress handler must be registered before extraction.
    /// </summary>
    private void OnProcess(double progress)
    {
        processProgressChanged(progress);
    }

    public void SetFrameInterval(double interval)
    {
        frameInterval = interval;
    }

    /// <summary>
    /// Estimates frames as duration in milliseconds × fps / 1000 using long arithmetic. For
    /// example, 90,000 ms at 25 fps gives 2,250.
    /// </summary>
    private long GetVLCFrameCount(string filePath, int framesPerSecond, string friendlyName)
    {
        return ExceptionHelper.SafeLoggedHandler(logger, () =>
        {
            using (var lib = new LibVLC())
            {
                using (var m = new Media(lib, filePath, FromType.FromPath))
                {
                    var duration = m.Duration;
                    logger.Trace("VLC: Video '{0}' duration: {1}ms", friendlyName, duration);
                    var frameCount = duration * framesPerSecond / 1000;
                    return frameCount;
                }
            }
        }, 0L, null, null);
    }

    private ExtractionResult GetImage(ref NativeHandleHolder capture, ref long frameNumber, ref double nextFrameTime,
        long frameCount, int framesPerSecond)
    {
        // Cancellation is checked once per frame, before anything is read.
        terminationScope?.ProcessCancel();

        // Lets the catch tell whether QueryFrame itself failed or a later step did.
        var frameQueried = false;

        try
        {
            var capturedVideoFrame = OpenCvNative.QueryFrame(ref capture);
            frameQueried = true;
            logger.Trace("Querying frame number #{0}", frameNumber + 1);

            // Stops at frameCount even if the capture could still deliver frames.
            if (capturedVideoFrame.Field22 == IntPtr.Zero || frameNumber >= frameCount)
            {
                logger.Trace("Frame number #{0} is the last frame! Break!", frameNumber + 1);
                return ExtractionResult.EndOfVideo;
            }

            // frameNumber becomes 1-based here. Frame 1 bypasses interval sampling because of the
            // frameNumber > 1 condition.
            frameNumber++;

            // Sampling applies only when the frame rate is known and the interval lasts at least
            // one frame.
            if (framesPerSecond != 0 && frameInterval != 0 && frameInterval >= 1d / framesPerSecond && frameNumber > 1)
            {
                // Skipped frames return before fingerprinting and before the progress event.
                if (nextFrameTime > (double) frameNumber / framesPerSecond)
                    return ExtractionResult.Completed;

                nextFrameTime += frameInterval;
            }

            // The bitmap is handed to a KeyFrame when it qualifies and is disposed otherwise.
            Bitmap bitmap = OpenCvNative.ToBitmap(capturedVideoFrame);

            // The signature is computed from the JPEG-encoded bytes, not from raw pixels.
            using (var stream = new Fennetor.IO.MemoryStream())
            {
                try
                {
                    bitmap.Save(stream, ImageFormat.Jpeg);
                }
                catch (ExternalException)
                {
                    logger.Trace("Cannot save frame into memory for the further procession");
                    return ExtractionResult.Failed;
                }

                int processedCount;
                if (!OpenCvNative.TryCalculateSignature(stream, NextFrameFingerprint, out processedCount))
                {
                    logger.LogError("Failed to calculate frame signature");
                    status?.FailureOccurred();
                    bitmap.Dispose();
                    return ExtractionResult.Failed;
                }

                if (processedCount == 0)
                {
                    logger.LogError("No frame has been processed");
                    status?.FailureOccurred();
                    bitmap.Dispose();
                    return ExtractionResult.Failed;
                }
            }

            // The first frame is always emitted as a key frame and seeds the baseline fingerprint.
            if (frameNumber == 1)
            {
                SetBaseFingerprint(NextFrameFingerprint);
                // The timestamp is (frameNumber − 1) / fps seconds. Frame 51 at 25 fps gives 2.0
                // s.
                var firstFrame = new KeyFrame(bitmap, (double) (frameNumber - 1)/framesPerSecond);
                status?.SuccessItem();
                OnProcess(firstFrame);
                logger.Trace("First frame and a keyframe found, no similarity on that!");
            }
            else
            {
                var similarity = CalcSimilarity(NextFrameFingerprint);
                logger.Trace("Frame number #{0}, the similarity is: {1}", frameNumber, similarity);
                // The baseline advances on every sampled frame, not only on key frames. A slow
                // gradual change can therefore stay under the threshold at every step.
                SetBaseFingerprint(NextFrameFingerprint);

                if (similarity > similarityThreshold)
                {
                    var worker = new KeyFrame(bitmap, (double) (frameNumber - 1)/framesPerSecond);
                    status?.SuccessItem();
                    OnProcess(worker);
                    logger.Trace("KeyFrame Found! Frame number #{0}, raise an event", frameNumber);
                }
                else
                {
                    bitmap.Dispose();
                }
            }

            processedFrames = frameNumber;
            // Progress is a percentage of frameCount. Frame 500 of 2,000 reports 25.
            OnProcess(processedFrames / frameCount * 100d);
            logger.Trace("Frame number #{0}, raise a progress event", frameNumber);

            return ExtractionResult.Completed;
        }
        catch (Exception ex)
        {
            logger.LogError("Unexpected error occurred", ex);
            status?.FailureOccurred();
            // A frame that cannot be read at all ends the run, since the frame number cannot advance.
            return frameQueried ? ExtractionResult.Failed : ExtractionResult.EndOfVideo;
        }
    }

    /// <summary>
    /// Returns false, leaving result null, for a null file, a failed install check, a null stream
    /// or any exception.
    /// </summary>
    public bool TryGetThumbnail(IVideo file, out Bitmap result)
    {
        result = null;

        if (file == null)
            return false;

        if (!HasVlcLibraries())
            return false;

        try
        {
            using (var fileInfo = file.FileInfo)
            {
                // The null-conditional lets a missing FileInfo fall through to the null-stream
                // check.
                using (var stream = fileInfo?.OpenRead())
                {
                    if (stream == null)
                        return false;

                    result = LocatorFactory.GetThumbnail(stream, (IMediaRecord) null, default(Size?), 0);
                    return true;
                }
            }
        }
        catch (Exception ex)
        {
            logger.LogError("Getting video preview failed with error {0} with file {1}", ex.Message, file.FileName);
            return false;
        }
    }

    /// <summary>
    /// Succeeds only when IsAppInTempFolder is true. Otherwise it logs and counts a failure on the
    /// shared status.
    /// </summary>
    private bool HasVlcLibraries()
    {
        if (MediaTypeDetector.IsAppInTempFolder())
            return true;

        logger.LogError("Metadata from video cannot be extracted. Installation corrupted");
        status?.FailureOccurred();
        return false;
    }

    /// <summary>
    /// Pairs a frame bitmap with its time in seconds from the start of the video. The extractor
    /// does not dispose bitmaps handed out in a KeyFrame.
    /// </summary>
    public class KeyFrame
    {
        private readonly Bitmap bitmap;
        private readonly double time;

        public KeyFrame(Bitmap bitmap, double time)
        {
            this.bitmap = bitmap;
            this.time = time;
        }

        public Bitmap GetFrame()
        {
            return bitmap;
        }

        public double GetTimestamp()
        {
            return time;
        }
    }
}
