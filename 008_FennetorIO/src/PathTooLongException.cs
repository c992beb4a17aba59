/*
 * Path-length exception in this library's IOException hierarchy, with a constructor that turns a
 * framework PathTooLongException into this type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Fennetor.IO
{
	public class PathTooLongException : IOException
	{
		public PathTooLongException()
		{
		}

		public PathTooLongException(string message) : base(message)
		{
		}

		/// <summary>
		/// Chains to this class's own message-and-inner constructor, keeping only those two values.
		/// </summary>
		public PathTooLongException(System.IO.PathTooLongException e) : this(e.Message, e.InnerException)
		{
		}

		protected PathTooLongException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public PathTooLongException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
