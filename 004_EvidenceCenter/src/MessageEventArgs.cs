/*
 * Event arguments carrying one message string, set by the constructor and writable afterwards.
 */
using System;

public class MessageEventArgs : EventArgs
    {
    public string Message;

    public MessageEventArgs(string message)
    	{
        this.Message = message;
    	}
    }
