/*
 * Forwards ActorLogger calls to an IBasicLogger: the name-based constructor builds a BasicLogger,
 * Flush passes straight through, and LogMessage hands over the delegate as its single argument.
 */
using System;
using Fennetor.Core.Helpers;
using Fennetor.Core.Logging;

public partial class FileLogAdapter : ActorLogger {
    private readonly IBasicLogger log;

    public FileLogAdapter(string name, bool enabled = true) : this(new BasicLogger(name, enabled)) {
    }

    public override void Flush() {
        log.Flush();
    }

    public override void LogMessage(string message, Action delegateToDump) {
        log.LogMessage(message, new object[] { delegateToDump });
    }
}
