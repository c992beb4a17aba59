/*
 * Sealed, serializable exception derived directly from SystemException, so it sits outside this
 * library's IOException hierarchy and cannot be extended.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Fennetor.IO
{
	[Serializable]
	public sealed class InvalidDataException : SystemException
	{
		public InvalidDataException()
		{
		}

		public InvalidDataException(string message)
			: base(message)
		{
		}

		public InvalidDataException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
