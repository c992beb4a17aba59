/*
 * Asks a channel to receive, then waits in one-second slices for an event that signals completion.
 * It stops with false on a failed receive or after too many timed-out waits, and checks the cancel
 * token on every pass.
 */
using System.Threading;

using Fennetor.Core.IPC.Transport;
using Fennetor.Core.Logging;

internal class ChannelReceiver {
    public static bool TryReceive(
        Channel channel,
        ManualResetEvent completedEvent,
        IBasicLogger logger,
        CancelToken cancelToken, string waitMessage, int maxAttempts,
        string attemptsExceededMessage,
        string receiveFailedMessage,
        bool logFailureAsError = true) {
        int attempt = 0;
        while (true) {
            if (cancelToken != null) {
                cancelToken.ProcessCancel();
            }

            if (!channel.Recieve()) {
                if (!logFailureAsError) {
                    logger.Trace(receiveFailedMessage);
                    return false;
                }

                logger.LogError(receiveFailedMessage);
                return false;
            }

            if (completedEvent.WaitOne(1000)) {
                return true;
            }

            // -1 means no limit. Otherwise the check runs before the increment, so maxAttempts 2
            // gives up only after the fourth timed-out wait (attempt 0 through 3).
            if (maxAttempts != -1) {
                if (attempt > maxAttempts) {
                    logger.LogError(attemptsExceededMessage);
                    return false;
                }
                attempt++;
            }

            if (!string.IsNullOrEmpty(waitMessage)) {
                logger.Trace(waitMessage);
            }
        }
    }
}
