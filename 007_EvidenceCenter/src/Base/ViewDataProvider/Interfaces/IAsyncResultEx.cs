/*
 * Extends IAsyncResult so that callers can also await the underlying Task.
 */
using System;
using System.Threading.Tasks;

namespace Base.ViewDataProvider.Interfaces
{
	public interface IAsyncResultEx : IAsyncResult
	{
		Task Task
		{
			get;
		}
	}
}
