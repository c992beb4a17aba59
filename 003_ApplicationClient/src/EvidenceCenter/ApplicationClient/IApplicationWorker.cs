/*
 * Defines a worker contract that runs a named task, reports progress, data and updates through
 * events, and can be cancelled or finalized with a status. It is paired with a process-context
 * contract that a logger initializes, that can update from another instance, and that registers
 * disk sources.
 */
using System;
using System.Threading.Tasks;
using Fennetor.Core.Logging;
using Fennetor.IO;

namespace EvidenceCenter.ApplicationClient
{
	public interface IApplicationWorker : CancelToken, Cancelable, IDisposable
	{
		void Run();

		event Marker ProgressInfo;

		event DataReadyHandler CustomDataReady;

		event UpdateHandler Update;

		ILogWriter TaskLogger { get; set; }

		IProcessInitializable ProcessContext { get; set; }

		string TaskName { get; }

		void SetTerminationRequested();

		void Finalize(TaskStatus status);
	}
	public interface IProcessInitializable : IDisposable
	{
		bool Initialize(IBasicLogger logger);

		bool Update(IProcessInitializable otherInitializerInstance);

		string LogFile { get; set; }

		Guid AnalysisSessionId { get; set; }

		void RegisterSingleSource(IDiskSource disk);

		/// <summary>
		/// This overload identifies the disk by a numeric id rather than by an IDiskSource object.
		/// </summary>
		void RegisterSingleSource(int diskId);
	}
}
