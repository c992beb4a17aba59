/*
 * Exception for a missing directory, derived from this library's IOException rather than the
 * framework's, so a handler for Fennetor.IO.IOException also catches it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Fennetor.IO
{
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DirectoryNotFoundException : IOException
	{
		public DirectoryNotFoundException()
		{
		}

		public DirectoryNotFoundException(string message)
			: base(message)
		{
		}

		protected DirectoryNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public DirectoryNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Copies only the message and inner exception of the framework exception, not its stack
		/// trace.
		/// </summary>
		public DirectoryNotFoundException(System.IO.DirectoryNotFoundException e) : base(e.Message, e.InnerException)
		{
		}
	}
}
