using System;

namespace EvidenceCenter.Base.Exceptions
{
    /// <summary>
    /// A failure the application can carry on after: the error handlers only log it, with no error
    /// dialog and no exit.
    /// </summary>
    [Serializable]
    public class RecoverableException : Exception
    {
        public RecoverableException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Log file that holds the details of the failure, written into the formatted exception text
        /// when set.
        /// </summary>
        public string LogFile { get; set; }
    }
}
