/*
 * Base exception for this library's IO errors, derived from SystemException rather than the
 * framework's IOException, so catching System.IO.IOException does not catch it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Fennetor.IO
{
	public class IOException : SystemException
	{
		public IOException()
		{
		}

		public IOException(string message) : base(message)
		{
		}

		protected IOException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public IOException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public IOException(System.IO.IOException e) : base(e.Message, e.InnerException)
		{
		}
	}
}
