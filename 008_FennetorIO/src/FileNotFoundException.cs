/*
 * Subclasses the framework's FileNotFoundException, so unlike this library's other IO exceptions
 * it is not a Fennetor.IO.IOException.
 */
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Fennetor.IO
{
	public class FileNotFoundException : System.IO.FileNotFoundException
	{
		public FileNotFoundException()
		{
		}

		public FileNotFoundException(string message) : base(message)
		{
		}

		public FileNotFoundException(System.IO.FileNotFoundException e) : base(e.Message, e.InnerException)
		{
		}
	}
}
