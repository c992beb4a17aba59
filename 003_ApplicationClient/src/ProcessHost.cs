/*
 * Runs the worker-process side of an IPC exchange. Incoming messages are decoded through a
 * DraftIterator and dispatched. An init message creates or updates the shared process context, and
 * a task message starts one worker on a long-running task. The worker's events go to a per-run
 * scope that writes payloads, progress and profile ids to the client channel. When the task ends,
 * the scope finalizes the worker, sends the task status back and clears the worker slot, while
 * three manual-reset events signal init completion, worker release and a shutdown request.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Fennetor.Core.Logging;
using Fennetor.Core.IPC;
using Fennetor.Core.IPC.Transport;
using Fennetor.IO;
using EvidenceCenter.ApplicationClient;
using Fennetor.Core.DataModel.Profile;

namespace EvidenceCenter.ApplicationClient;

public sealed class ProcessHost : IDisposable
{
	private readonly String m_processName;
	private readonly IBasicLogger m_logger;
	private readonly Fennetor.Core.IPC.Transport.Channel m_clientChannel;
	/// <summary>
	/// Created by the first successful init message and only updated by later ones; handed to each
	/// worker before it runs and disposed in Dispose.
	/// </summary>
	private IProcessInitializable m_processContext;
	/// <summary>
	/// Holds at most one worker; claimed by compare-exchange in Process and swapped back to null
	/// when the task completes, so a task message arriving meanwhile is rejected.
	/// </summary>
	private IApplicationWorker m_worker;

	/// <summary>
	/// Set when init handling ends, including when it throws.
	/// </summary>
	public ManualResetEvent finishedEvent = new ManualResetEvent( false );
	/// <summary>
	/// Set only when a completed task's worker is released from the slot.
	/// </summary>
	public ManualResetEvent stoppedEvent = new ManualResetEvent( false );
	/// <summary>
	/// Set by a CancelAll message and cleared only by ResetEvents.
	/// </summary>
	public ManualResetEvent shutdownEvent = new ManualResetEvent( false );

	public ProcessHost( String processName, Fennetor.Core.IPC.Transport.Channel clientChannel, IBasicLogger logger )
	{
		m_processName = processName;
		m_clientChannel = clientChannel;
		m_logger = logger;
	}

	public void ResetEvents()
	{
		finishedEvent.Reset();
		stoppedEvent.Reset();
		shutdownEvent.Reset();
	}

	public void HandleMessage( Message message )
	{
		// Only the InitProcess and Task cases read from this iterator; the other cases act on the
		// message type alone.
		DraftIterator draft = new DraftIterator( message, m_logger );

		m_logger.Trace( "Incoming <message: '{0}'>.", message.Type );

		switch( message.Type )
		{
			case MessageType.InitProcess:
				ProcessInitProcess( draft );
				return;

			case MessageType.Task:
				Process( draft );
				return;

			case MessageType.RequestCancel:
			{
				// Read the field once into a local, because the completion continuation on another
				// thread can null it between the check and the call.
				IApplicationWorker worker = m_worker;
				if( worker is null )
					return;
				worker.RequestCancel();
				return;
			}

			case MessageType.TerminationRequested:
			{
				IApplicationWorker worker = m_worker;
				// Unlike a cancel request, a termination request with no running worker is treated
				// as an error and throws to the caller.
				if( worker is null )
					throw new ProcessException( "" );
				worker.SetTerminationRequested();
				return;
			}

			case MessageType.CancelAll:
				shutdownEvent.Set();
				return;

			default:
				return;
		}
	}

	private void ProcessInitProcess( DraftIterator draft )
	{
		Message responseMessage;
		IProcessInitializable contextObject = null;

		try
		{
			if( !draft.ReadProtoObject< IProcessInitializable >( out contextObject ) )
				throw new ProcessException( "" );

			m_logger.Trace( "" );

			if( contextObject is null )
			{
				m_logger.LogError( "" );
				throw new ProcessException( "" );
			}

			// A later init message is merged into the existing context instead of replacing it;
			// only the first is initialized and stored.
			if( m_processContext != null )
			{
				m_processContext.Update( contextObject );
			}
			else
			{
				if( !contextObject.Initialize( m_logger ) )
				{
					m_logger.LogError( "" );
					contextObject.Dispose();
					throw new ProcessException( "" );
				}

				m_processContext = contextObject;
			}

			m_logger.Trace( "" );
			responseMessage = Message.CreateInitProcessResponse();

			if( !m_clientChannel.Send( responseMessage ) )
			{
				contextObject.Dispose();
				throw new ProcessException( "" );
			}
		}
		finally
		{
			finishedEvent.Set();
		}
	}

	private bool Process( DraftIterator draft )
	{
		IApplicationWorker worker;
		if( !draft.ReadProtoObject< IApplicationWorker >( out worker ) )
			return false;

		Process( worker );
		return true;
	}

	private void Process( IApplicationWorker taskExecuteArguments )
	{
		WorkerRunScope scope = new WorkerRunScope();
		scope.Owner = this;

		// Claim the single worker slot atomically; if a task still occupies it, the new worker is
		// logged and dropped without being run.
		if( Interlocked.CompareExchange( ref m_worker, taskExecuteArguments, null ) != null )
		{
			m_logger.LogError( "", taskExecuteArguments.TaskName );
			return;
		}

		m_logger.Trace( "", m_processName );

		// These handlers run on whatever thread raises the event and send straight to the client
		// channel through the scope's Owner.
		m_worker.CustomDataReady += scope.SendPayload;
		m_worker.ProgressInfo += scope.SendStringValue;
		m_worker.Update += scope.SendProfileValue;
		m_worker.TaskLogger = TaskLoggerFactory.GetTaskLogger();

		m_worker.ProcessContext = m_processContext;

		m_logger.Trace( "", m_processName );

		// The token goes to the Task, and RunWorker cancels this source once the worker throws
		// CancelRequestedException.
		scope.CancelSource = new CancellationTokenSource();

		Task processTask = new Task( scope.RunWorker, scope.CancelSource.Token, TaskCreationOptions.LongRunning );
		// No continuation options are given, so OnWorkerCompleted runs whatever status the task
		// ends with.
		processTask.ContinueWith( scope.OnWorkerCompleted );
		processTask.Start();
	}

	static void SetWindowsCaption( IApplicationWorker worker )
	{
		Console.Title = worker.TaskName;
	}

	private void SendProgressInfo( Fennetor.Core.IPC.Transport.Channel channel, String pluginName, int value )
	{
		Message message = new Message( MessageType.ProtoBuf );

		if( !message.WriteString( pluginName ) )
			throw new IOException( "" );

		if( !message.WriteInt( value ) )
			throw new IOException( "" );

		if( !channel.Send( message ) )
			throw new IOException( "" );
	}

	private void SendAsProtoBuf( Fennetor.Core.IPC.Transport.Channel channel, object customDataObject )
	{
		Message message = new Message( MessageType.Json );

		if( !message.WriteProtoObject( customDataObject, m_logger ) )
			throw new IOException( "" );

		if( !channel.Send( message ) )
			throw new IOException( "" );

		m_logger.Trace( "Response: <'{0}'>", customDataObject );
	}

	private void SendCustomData( Fennetor.Core.IPC.Transport.Channel channel, IProfile eventArgs )
	{
		// A profile with no positive Id, such as Id 0, is logged and skipped; only the Id is
		// written to the message.
		if( eventArgs is null || eventArgs.Id <= 0 )
		{
			m_logger.LogError( "" );
			return;
		}

		Message message = new Message( MessageType.Binary );

		if( !( message.WriteInt( eventArgs.Id ) ) )
			throw new IOException( "" );

		if( !channel.Send( message ) )
			throw new IOException( "" );
	}

	public void Dispose()
	{
		if( !( shutdownEvent is null ) )
			shutdownEvent.Dispose();

		if( !( stoppedEvent is null ) )
			stoppedEvent.Dispose();

		if( !( finishedEvent is null ) )
			finishedEvent.Dispose();

		if( !( m_processContext is null ) )
			m_processContext.Dispose();

		// Nulling the fields makes the null checks above turn a second Dispose call into a no-op.
		stoppedEvent = null;
		shutdownEvent = null;
		finishedEvent = null;
		m_processContext = null;
	}

	/// <summary>
	/// Per-task holder of the host and the task's cancellation source; its methods are the event
	/// handlers, task body and continuation wired up in Process.
	/// </summary>
	private sealed class WorkerRunScope
	{
		public ProcessHost Owner;
		public CancellationTokenSource CancelSource;

		internal void SendPayload( object sender, object eventArgs )
		{
			if( eventArgs is null )
				return;

			Owner.SendAsProtoBuf( Owner.m_clientChannel, eventArgs );
		}

		internal void SendStringValue( string progressState, int progress )
		{
			Owner.SendProgressInfo( Owner.m_clientChannel, progressState, progress );
		}

		internal void SendProfileValue( IProfile eventArgs )
		{
			Owner.SendCustomData( Owner.m_clientChannel, eventArgs );
		}

		internal void RunWorker()
		{
			try
			{
				SetWindowsCaption( Owner.m_worker );

				// Run executes on the long-running task's thread; its exceptions are caught and
				// logged here rather than propagated.
				Owner.m_worker.Run();
			}
			catch( CancelRequestedException )
			{
				Owner.m_logger.Trace( "Task was cancelled" );
				CancelSource.Cancel();
			}
			catch( Exception ex )
			{
				Owner.m_logger.LogError( "", ex );
			}
		}

		internal void OnWorkerCompleted( Task task )
		{
			try
			{
				switch( task.Status )
				{
					case TaskStatus.Canceled:
						Owner.m_logger.Trace( "Task was cancelled:<TaskProcessor: {0}>", Owner.m_processName );
						break;

					case TaskStatus.Faulted:
						Owner.m_logger.Trace( "Task finished with error:<TaskProcessor: {0}>", Owner.m_processName );
						break;

					case TaskStatus.RanToCompletion:
						Owner.m_logger.Trace( "<TaskProcessor: {0}> task has been finished", Owner.m_processName );
						break;

					default:
						break;
				}

				Owner.m_logger.Trace( "result[<TaskProcessor: {0}>]", Owner.m_processName );

				// The worker receives the final task status before that status is sent to the
				// client.
				Owner.m_worker.Finalize( task.Status );

				Owner.m_logger.Trace( "<TaskProcessor: {0}>", Owner.m_processName );
				Message responseMessage = new Message( MessageType.Response );

				// The status is sent as its integer enum value; if writing fails nothing is sent,
				// but the finally block still releases the worker.
				if( !responseMessage.WriteInt( (int)task.Status ) )
					return;

				if( !Owner.m_clientChannel.Send( responseMessage ) )
					Owner.m_logger.LogError( "", Owner.m_processName );
			}
			finally
			{
				// Swap the slot to null atomically so a new task can be accepted, dispose the
				// released worker, and set stoppedEvent only when a worker was actually found.
				using( IApplicationWorker worker = Interlocked.Exchange( ref Owner.m_worker, null ) )
				{
					if( worker != null )
						Owner.stoppedEvent.Set();
				}
			}
		}
	}
}
