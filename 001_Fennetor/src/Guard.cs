/*
 * Static argument checks that throw when a condition fails; the null checks route through
 * ThrowIfFalse, which builds the exception by reflection.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public static class Guard
{
	[DebuggerStepThrough]
	public static void ThrowIfFalse<TException>(bool condition) where TException : Exception
	{
		Guard.ThrowIfFalse<TException>(condition, null);
	}

	[DebuggerStepThrough]
	public static void ThrowIfFalse<TException>(bool condition, string message) where TException : Exception
	{
		if (!condition)
		{
			// TException needs a public constructor taking one string; ArgumentNullException reads
			// that string as the parameter name, not a message.
			throw (TException)Activator.CreateInstance(typeof(TException), new object[]
			{
				message
			});
		}
	}

	[DebuggerStepThrough]
	public static void ThrowIfNull(object value, string paramName = null)
	{
		Guard.ThrowIfFalse<ArgumentNullException>(value != null, paramName);
	}

	[DebuggerStepThrough]
	public static void ThrowIfNullOrEmpty(string value, string paramName = null)
	{
		// An empty string also raises ArgumentNullException.
		Guard.ThrowIfFalse<ArgumentNullException>(!string.IsNullOrEmpty(value), paramName);
	}
}
