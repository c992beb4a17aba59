/*
 * Runs an external RAM capture executable that writes a memory image to the given path, reports
 * its console progress, and records the outcome on the status accumulator. Control moves in order:
 * locate the executable, prepare the target directory and remove any old image, start the process
 * with redirected output, poll until it exits while checking cancellation, then judge by exit code
 * and file presence. The output handler and the method share progress through a captured local.
 */
using System;
using System.Diagnostics;
using Fennetor.Core.Logging;
using Fennetor.IO;

namespace EvidenceCenter.Base.Acquisition.Ram;

public static class RamCaptureHelper
{
    public static void AcquireRam(string ramFilePath, ICancellableTask tokenBasedCancellation, ITaskLogger logger, TaskStatusAccumulator statusAccumulator,
        int ramCaptureCheckTimeoutMs, Action<string, long, long> fireProgress, Action<Process, Exception> onRamCaptureCancelled, bool useTriageRamCaptureLocation = false)
    {
        logger.Trace("Starting RAM acquisition");

        // The flag only chooses which executable path is used; the arguments are built the same
        // way either way.
        var executeCaptureFile = useTriageRamCaptureLocation
            ? RamProcessHelper.GetTriageExecuteCaptureFile()
            : RamProcessHelper.GetExecuteCaptureFile();

        // A missing executable counts as a failure and returns before any file on disk is touched.
        if (!File.Exists(executeCaptureFile))
        {
            logger.LogError("RAM Capture executable is not found. Expected at '{0}'", executeCaptureFile);
            statusAccumulator.FailureOccurred();
            return;
        }

        logger.Trace("RAM Capture executable is at '{0}'", executeCaptureFile);

        IoHelper.EnsureExistence(Path.GetDirectoryName(ramFilePath));

        if (File.Exists(ramFilePath))
        {
            logger.LogError("Target file '{0}' exists and will be overwritten", ramFilePath);

            try
            {
                // A failed delete is only logged, and the process is still started with the old
                // file in place.
                File.Delete(ramFilePath);
            }
            catch (Exception e)
            {
                logger.LogError("Can not delete file '{0}'", e, ramFilePath);
            }
        }

        var startInfo = new ProcessStartInfo
        {
            FileName = executeCaptureFile,
            Arguments = RamProcessHelper.GetExecutionArguments(ramFilePath),
            CreateNoWindow = true
        };

        logger.Trace("Starting RAM acquisition ('{0}') with arguments '{1}'", executeCaptureFile, startInfo.Arguments);

        long curProgress = 0;

        // The previous progress is passed in with each output line, and once cancellation is
        // requested lines are ignored, so progress stops moving.
        void OutputDataReceived(object o, DataReceivedEventArgs e)
        {
            if (tokenBasedCancellation.Token.IsCancellationRequested)
            {
                return;
            }

            curProgress = RamProcessHelper.GetPercentAcquisitionFromConsole(e.Data, curProgress);

            fireProgress("AcquiringRam", curProgress, 100);
        }

        using var ramProcess = ProcessHelper.StartProcessAndRedirectOut(startInfo, forward: false, logger, OutputDataReceived);
        if (ramProcess == null)
        {
            logger.LogError("RAM Capture failed to start");
            statusAccumulator.FailureOccurred();
            return;
        }

        // Reports the starting value, normally 0, before any output has arrived.
        fireProgress("AcquiringRam", curProgress, 100);

        try
        {
            while (true)
            {
                if (ramProcess.HasExited)
                {
                    break;
                }

                // Cancellation is checked once per pass, and each wait lasts at most
                // ramCaptureCheckTimeoutMs; with 500 ms, a request is seen within about half a
                // second.
                tokenBasedCancellation.ProcessCancel();

                ramProcess.WaitForExit(ramCaptureCheckTimeoutMs);
            }
        }
        catch (CancelRequestedException ex)
        {
            // The callback receives the process while it may still be running.
            onRamCaptureCancelled(ramProcess, ex);
            return;
        }
        catch (OperationCanceledException ex)
        {
            onRamCaptureCancelled(ramProcess, ex);
            return;
        }
        catch (Exception ex)
        {
            logger.LogError("unexpected", ex);
            // Kills the capture process before rethrowing, so it is not left running after the
            // method exits.
            ramProcess.Kill();
            throw;
        }


        var ramProcessExitCode = ramProcess.ExitCode;

        // A nonzero exit code fails even if an image file exists, and a zero exit code succeeds
        // only if the file is present.
        if (ramProcessExitCode != 0)
        {
            logger.LogError("RAM Capture failed during image creation. Exit code {0}", ramProcessExitCode);
            statusAccumulator.FailureOccurred();
        }
        else if (File.Exists(ramFilePath))
        {
            statusAccumulator.SuccessItem();
        }
        else
        {
            logger.LogError("RAM image '{0}' is not created", ramFilePath);
            statusAccumulator.FailureOccurred();
        }
    }
}
