/*
 * Event data that carries the BackgroundJob raising the event, fixed at construction.
 */
using System;

public class SourceEventArgs : System.EventArgs {
    public BackgroundJob Source { get; private set; }

    public SourceEventArgs(BackgroundJob source) {
        Source = source;
    }
}
