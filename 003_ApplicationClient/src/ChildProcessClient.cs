/*
 * Starts a worker executable as a child process and drives it over a message channel that this
 * side listens on. The channel is opened on a free port first, and that port is passed on the
 * worker's command line so the worker can connect back; a handshake follows. The worker's memory
 * can be capped through a job object. Callers use TryStartProcess, then InitializeProcess, then
 * RunMessageLoop. Dispose tears down the process, channel, job object and event subscribers, and
 * is called from most failure paths and when the worker exits, so fields can be null afterwards.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Fennetor.Core.Helpers;
using Fennetor.Core.IPC;
using Fennetor.Core.IPC.Transport;
using Fennetor.Core.Logging;
using Fennetor.IO.Network;
using EvidenceCenter.ApplicationClient;
using Fennetor.Core.DataModel.Profile;

public sealed class ChildProcessClient : IDisposable
{
	public readonly string ApplicationName;
	public readonly bool verbose;

	[NonSerialized]
	internal string sessionKey;

	/// <summary>
	/// Reset at the start of RunMessageLoop and set by onShutdown when the listener reports
	/// shutdown; the loop waits on it.
	/// </summary>
	private readonly ManualResetEvent _Init = new ManualResetEvent(false);

	/// <summary>
	/// The logger is built first because the listener takes it. A limit of 0 means no memory cap:
	/// no job object is created and the memory check is skipped.
	/// </summary>
	public ChildProcessClient(string applicationName, ulong limit = 0UL, bool verbose = false)
	{
		this.verbose = verbose;
		limit_ = limit;
		logger_ = new BasicLogger(logPath(applicationName), false);

		ApplicationName = applicationName;

		listener_ = new MessageListener(logger_);
	}

	private static string logPath(string exePath)
	{
		var logFolderPath = EvidenceCenterCommonPaths.ApplicationLogFolder;
		// Uses up to the first 8 characters of the name plus day, hour, minute and second, e.g.
		// "Analyzer.exe" at 14:03:09 on day 5 gives "Analyzer_5_14_3_9.txt"; month and year are
		// not part of the name.
		return Fennetor.IO.Path.Combine(logFolderPath, String.Format(@"{0}_{1}_{2}_{3}_{4}.txt", exePath.Substring(0, Math.Min(8, exePath.Length)), DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));
	}

	/// <summary>
	/// True while a channel exists; CloseServer and Dispose set it to null.
	/// </summary>
	public bool IsConnected
	{
		get
		{
			return channel_ != null;
		}
	}

	/// <summary>
	/// The application name is the first argument. This process's own log switches are forwarded
	/// only when present on its command line, and the port is always included. Example: verbose,
	/// port 5000, hidden, no other switches gives "App xray log_trace &lt;logfile&gt; port 5000
	/// hidden".
	/// </summary>
	private string getWorkerCommandLine
	(
		int port,
		bool hideConsole,
		string args
	)
	{
		var sb = new StringBuilder(ApplicationName);

		if (WorkerSettings.IsEnabled())
		{
			sb.AppendFormat(" {0}", "trace");
		}

		if (verbose)
		{
			sb.AppendFormat(" {0}", "xray");
		}

		sb.AppendFormat(" {0} {1}", "log_trace", logger_.LogFile);

		if (CommandLineHelper.HasParameter("log_port"))
		{
			sb.AppendFormat(" {0}", "log_port");
		}

		if (CommandLineHelper.HasParameter("log_debug"))
		{
			sb.AppendFormat(" {0}", "log_debug");
		}

		if (CommandLineHelper.HasParameter("log_info"))
		{
			sb.AppendFormat(" {0}", "log_info");
		}

		if (CommandLineHelper.HasParameter("log_error"))
		{
			sb.AppendFormat(" {0}", "log_error");
		}

		var logConfig = CommandLineHelper.GetParameterValue("logconfig");

		if (!string.IsNullOrEmpty(logConfig))
		{
			sb.AppendFormat(" {0} {1}", "logconfig", logConfig);
		}

		sb.AppendFormat(" {0} {1}", "port", port);

		if (CommandLineHelper.HasParameter("pass_args") && !string.IsNullOrEmpty(args))
		{
			sb.AppendFormat(" {0}", args);
		}

		if (hideConsole)
		{
			sb.Append(" hidden");
		}

		return sb.ToString();
	}

	/// <summary>
	/// Makes up to 10 attempts, each with a fresh port and channel. An AggregateException is logged
	/// and the next attempt runs; other exceptions propagate. Returns false after ten failed
	/// attempts.
	/// </summary>
	public bool TryStartProcess
	(
		string args = "",
		ConnectionState state = ConnectionState.Connected
	)
	{
		for (var i = 0; i < 10; i++)
		{
			try
			{
				if (initialize(args, state))
				{
					return true;
				}
			}
			catch (AggregateException e)
			{
				logger_.Trace("{0}", ExceptionHelper.FormatException(e));
			}
		}

		logger_.LogError("The worker is not initialized.");

		return false;
	}

	private bool initialize
	(
		string args = "",
		ConnectionState state = ConnectionState.Connected
	)
	{
		var hideConsole = !CommandLineHelper.IsDebugConsoleVisible;
		// If another process takes the port before the listener binds, ConnectSync fails and this
		// attempt returns false.
		var port = ServerUtils.GetAvailablePort();

		logger_.Trace("{0}:\t\tActivating the server on port {1}...", ApplicationName, port);

		// The listener must exist before the worker starts, because the worker connects to this
		// port as soon as it runs.
		channel_ = AkkaChannel.CreateListener(ApplicationName, port, listener_, logger_);

		logger_.Trace("Server activated.");

		if (!channel_.ConnectSync())
		{
			logger_.LogError("{0}:\t\tCannot connect to the data process, the port is probably in use", ApplicationName);
			Dispose();

			return false;
		}

		logger_.Trace("{0}:\t\tServer connected on port {1}.", ApplicationName, port);

		var executable = @"Fennetor.X_Ware.API.exe";
		var executableFolder = Fennetor.IO.Path.ApplicationExecutableFolder;

		// The Connecting state runs the same executable name from the "Replica" subfolder.
		if (state == ConnectionState.Connecting)
		{
			executable = @"Fennetor.X_Ware.API.exe";
			executableFolder = Fennetor.IO.Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, "Replica");
		}

		var executablePath = Fennetor.IO.Path.Combine(executableFolder, executable);

		workerProcess_ = new Process()
		{
			StartInfo =
			{
				FileName = executablePath,

				WorkingDirectory = executableFolder,

				Arguments = getWorkerCommandLine(port, hideConsole, args),

				UseShellExecute = false
			}
		};

		if (hideConsole)
		{
			workerProcess_.StartInfo.CreateNoWindow = true;
			workerProcess_.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
		}

		logger_.Trace("{0}:\t\tStarting the worker with arguments \"{1}\".", ApplicationName, workerProcess_.StartInfo.Arguments);

		if (!workerProcess_.Start())
		{
			logger_.Trace("{0}:\t\tCannot start process, removing it.", ApplicationName);
			workerProcess_.Dispose();

			return false;
		}

		// Exited only fires with EnableRaisingEvents set. Its handler disposes the whole client.
		workerProcess_.EnableRaisingEvents = true;
		workerProcess_.Exited += workerProcess_Exited;

		// The limit is applied after Start because the job object needs the process handle. On
		// failure, applyMemoryLimit has already disposed the client.
		if (!applyMemoryLimit())
		{
			return false;
		}

		if (!ChannelReceiver.TryReceive(channel_, listener_.ConnectedSignal, logger_, null, "connection", 50000, "Waiting for the worker connection.", "The worker did not connect.", true))
		{
			Dispose();

			return false;
		}

		channel_.SendHandshake(logger_);
		// A reset reported by the listener sends Abort to the worker.
		listener_.OnReset += abortWorker;

		return true;
	}

	private void workerProcess_Exited(object sender, EventArgs e)
	{
		var code = ((Process)sender).ExitCode;

		if (code != 0)
		{
			logger_.LogError("{0}: Worker terminated with error code {1}", ApplicationName, code);
		}

		Dispose();
	}

	/// <summary>
	/// Creates the job object lazily on the first nonzero limit and assigns the worker to it. Later
	/// calls reuse it and only update the limit. Any failure disposes the client.
	/// </summary>
	private bool applyMemoryLimit()
	{
		if (jobObject_ == null)
		{
			if (limit_ == 0UL)
			{
				return true;
			}

			jobObject_ = new JobObject();
			jobObject_.AssignProcess(workerProcess_.Handle);
		}

		if (jobObject_.SetMemoryLimit(limit_, logger_))
		{
			return true;
		}

		logger_.LogError("Cannot set the memory limit {0}", limit_);
		Dispose();

		return false;
	}

	/// <summary>
	/// When the limit equals the current one, sets unchanged and returns true without touching the
	/// job object.
	/// </summary>
	public bool SetMemoryLimit(ulong limit, out bool unchanged)
	{
		unchanged = limit_ == limit;
		if (!unchanged)
		{
			limit_ = limit;
			return applyMemoryLimit();
		}

		return true;
	}

	/// <summary>
	/// Sends the serialized initializable as a LoadController message and waits up to 1800 on
	/// ShutdownSignal for the worker's reply. Cancellation is rethrown; any other exception
	/// disposes the client and returns false. The token is kept only on success, for the
	/// cancellation polling in RunMessageLoop.
	/// </summary>
	public bool InitializeProcess
	(
		IProcessInitializable initializable,
		CancelToken cancelToken,
		int resultsAmount,
		bool setAffinity = true
	)
	{
		try
		{
			// Resetting before sending keeps a signal left from an earlier round from satisfying
			// this wait.
			listener_.ShutdownSignal.Reset();

			if (setAffinity)
			{
				try
				{
					// Affinity is optional: failure is traced and initialization continues.
					workerProcess_.ProcessorAffinity = ProcessorAffinityHelper.GetAffinityMask();
				}
				catch (Exception e)
				{
					logger_.Trace("Cannot set the processor affinity: {0}", e);
				}
			}

			var message = new Message(MessageType.LoadController);

			if (!message.WriteProtoObject(initializable, logger_))
			{
				Dispose();

				return false;
			}

			if (!channel_.Send(message))
			{
				logger_.LogError("Cannot send the initialization parameters to the worker.");
				Dispose();

				return false;
			}

			if (!ChannelReceiver.TryReceive(channel_, listener_.ShutdownSignal, logger_, cancelToken, "initialization", 1800, "Waiting for the worker initialization.", "The worker did not initialize.", true))
			{
				Dispose();

				return false;
			}

			logger_.Trace("The worker is initialized.");
		}
		catch (CancelRequestedException)
		{
			throw;
		}
		catch
		{
			Dispose();

			return false;
		}

		cancelToken_ = cancelToken;

		return true;
	}

	/// <summary>
	/// Exited is unhooked first so its handler's Dispose does not run during this shutdown. A live
	/// worker gets an Exit request and 100 ms to stop, then is killed. The using block disposes the
	/// Process object on every path.
	/// </summary>
	private void Close()
	{
		if (workerProcess_ == null)
		{
			return;
		}

		try
		{
			using (var process = workerProcess_)
			{
				process.Exited -= workerProcess_Exited;

				if (process.HasExited)
				{
					return;
				}

				if (sendExitRequest())
				{
					logger_.Trace("{0}:\t\tStopping the process...", ApplicationName);
					process.WaitForExit(100);

					if (process.HasExited)
					{
						logger_.Trace("{0}:\t\tThe process has exited.", ApplicationName);

						return;
					}
				}

				logger_.Trace("{0}:\t\tKilling the process...", ApplicationName);

				process.Kill();
			}
		}
		catch (Exception e)
		{
			logger_.Trace("{0}:\t\tHang on on stopping the process."
				+ "\n\tInner exception catched:\n\t{1}\n{2}", ApplicationName, e.Message, e.StackTrace);
		}
	}

	private void CloseServer()
	{
		if (channel_ == null)
		{
			return;
		}

		try
		{
			using (var channel = channel_)
			{
				channel_ = null;
			}
		}
		catch (Exception e)
		{
			logger_.Trace("{0}:\t\tCannot close the channel."
				+ "\n\tInner exception catched:\n\t{1}\n{2}", ApplicationName, e.Message, e.StackTrace);
		}
	}

	/// <summary>
	/// Close runs before CloseServer because the exit request needs the channel. Exceptions are
	/// swallowed, and the finally block nulls the fields so a repeated Dispose does nothing.
	/// </summary>
	public void Dispose()
	{
		try
		{
			Close();
			CloseServer();

			if (jobObject_ != null)
			{
				jobObject_.Dispose();
			}

			MessageReceived = null;
			StateChanged = null;
			ProfileLoaded = null;
		}
		catch
		{
		}
		finally
		{
			jobObject_ = null;
			workerProcess_ = null;
			channel_ = null;
		}
	}

	/// <summary>
	/// Returns true only when the worker is gone or its state cannot be read. Over the memory
	/// threshold it asks the worker to exit and returns false, so the loop waits for shutdown or
	/// exit.
	/// </summary>
	private bool checkWorkerStopped()
	{
		if (!CheckProcessState(out bool exited))
		{
			return exited;
		}

		if (sendExitRequest())
		{
			logger_.Trace("{0}:\t\tThe process is exceeded the RAM limit, worker will be closed.", ApplicationName);
		}

		return false;
	}

	/// <summary>
	/// Returns true when private memory exceeds 95% of the limit, e.g. limit 1,000,000,000 gives
	/// threshold 950,000,000, so 960,000,000 bytes returns true. exited is true when there is no
	/// process, it has exited (the client is then disposed), or reading its state threw.
	/// </summary>
	public bool CheckProcessState(out bool exited)
	{
		if (workerProcess_ == null)
		{
			exited = true;

			return false;
		}

		try
		{
			workerProcess_.Refresh();
			exited = workerProcess_.HasExited;

			if (exited)
			{
				logger_.LogError("{0}:\t\tWorker terminated with error code {1}", ApplicationName, workerProcess_.ExitCode);
				Dispose();

				return false;
			}

			if (limit_ == 0UL)
			{
				return false;
			}

			return workerProcess_.PrivateMemorySize64 > limit_ * 0.95;
		}
		catch
		{
			logger_.Trace("{0}:\t\tCannot check the worker state.", ApplicationName);
			exited = true;

			return false;
		}
	}

	/// <summary>
	/// True only when both writing the payload and sending succeed.
	/// </summary>
	private bool sendExitRequest()
	{
		var message = new Message(MessageType.Exit);

		if (message.WriteInt(int.MaxValue) && channel_.Send(message))
		{
			return true;
		}

		logger_.Trace("{0}:\t\tCannot send the exit request.", ApplicationName);

		return false;
	}

	/// <summary>
	/// ProcessCancel signals cancellation by throwing, which is turned into a bool here. It relies
	/// on the token stored by InitializeProcess.
	/// </summary>
	private bool isCancelRequested()
	{
		try
		{
			((Cancelable)cancelToken_).ProcessCancel();

			return false;
		}
		catch (CancelRequestedException)
		{
			return true;
		}
	}

	/// <summary>
	/// Wires only the events that have subscribers when the loop starts; shutdown is always wired
	/// so _Init can be set.
	/// </summary>
	private void subscribeListener(IApplicationWorker applicationWorker)
	{
		if (MessageReceived != null)
		{
			listener_.OnTextReceived += raiseOnProgressEvent;
		}

		if (ProfileLoaded != null)
		{
			listener_.OnCodeReceived += raiseOnProfileLoaded;
		}

		if (StateChanged != null)
		{
			listener_.OnObjectReceived += raiseOnStateChanged;
		}

		listener_.SubscribeShutdown(onShutdown);
	}

	/// <summary>
	/// Pumps the channel every 500 ms until the worker signals shutdown. Each pass checks process
	/// state and cancellation. On the first cancellation it sends Cancel and starts counting; after
	/// 12 more cancelled passes the loop gives up. Whenever a cancel was sent, the finally block
	/// throws CancelRequestedException and replaces any return value.
	/// </summary>
	public bool RunMessageLoop(IApplicationWorker applicationWorker)
	{
		_Init.Reset();

		subscribeListener(applicationWorker);

		var isCanceling = false;
		var message = new Message(MessageType.ProceedRequest);

		if (!message.WriteProtoObject(applicationWorker, logger_))
		{
			logger_.LogError("Cannot write the progress to the sending buffer.");

			return false;
		}

		if (!channel_.Send(message))
		{
			logger_.LogError("Cannot send the progress to xray.");

			return false;
		}

		try
		{
			var attempts = 0;

			while (!_Init.WaitOne(500) && attempts < 12)
			{
				if (checkWorkerStopped())
				{
					return false;
				}

				if (isCancelRequested())
				{
					if (isCanceling)
					{
						attempts++;
					}
					else
					{
						isCanceling = true;
						attempts = 0;

						var cancelMessage = new Message(MessageType.Cancel);

						if (!cancelMessage.WriteInt(65793) || !channel_.Send(cancelMessage))
						{
							return false;
						}
					}
				}

				// Receiving hands incoming messages to the listener, which raises progress,
				// profile, state and shutdown callbacks.
				if (!channel_.Recieve())
				{
					logger_.Trace("{0}:\t\tThe connection to the worker is lost.", ApplicationName);

					return false;
				}
			}

			// A non-blocking check that tells a worker stop apart from running out of attempts.
			if (isCanceling && _Init.WaitOne(0))
			{
				logger_.Trace("The worker has stopped after the cancellation request.");
			}
		}
		catch (CancelRequestedException)
		{
			logger_.Trace("{0}:\t\tProceedWorker() has been canceled.", ApplicationName);

			throw;
		}
		catch (Exception e)
		{
			logger_.Trace("{0}:\t\tInner exception is catched, the worker must be forcibly exited."
			  + "\n\tThe exception is {1}", ApplicationName, e);

			return false;
		}
		finally
		{
			// Clearing handlers keeps the next run from subscribing twice. Clearing the token
			// means each run needs a new InitializeProcess.
			listener_.ClearHandlers();
			cancelToken_ = null;

			if (isCanceling)
			{
				throw new CancelRequestedException();
			}
		}

		logger_.Trace("{0}:\t\tthe profile is processed", ApplicationName);

		return true;
	}

	private void abortWorker()
	{
		channel_.Send(new Message(MessageType.Abort));
	}

	/// <summary>
	/// Subscriber exceptions, cancellation included, are swallowed so they do not reach the
	/// listener that raised the event.
	/// </summary>
	private void raiseOnProgressEvent
	(
		string message,
		int progress
	)
	{
		try
		{
			MessageReceived?.Invoke(message, progress);
		}
		catch (CancelRequestedException)
		{
		}
		catch
		{
		}
	}

	/// <summary>
	/// Looks up the profile by index; a missing profile is skipped. Unlike the other raisers,
	/// exceptions here are not caught.
	/// </summary>
	private void raiseOnProfileLoaded
	(
		int ind
	)
	{
		var profile = (IProfile)TaskLoggerFactory.GetInstance().Lookup(KeyAbstractionType.Profile, ind, -1);
		if (profile == null)
		{
			return;
		}

		ProfileLoaded(profile);
	}

	private void raiseOnStateChanged(object state)
	{
		try
		{
			StateChanged?.Invoke(this, state);
		}
		catch (CancelRequestedException)
		{
		}
		catch
		{
		}
	}

	private void onShutdown()
	{
		_Init.Set();
	}

	private readonly IBasicLogger logger_;
	private readonly MessageListener listener_;
	private CancelToken cancelToken_;
	/// <summary>
	/// Null means not connected; Dispose and CloseServer clear it.
	/// </summary>
	private Channel channel_;
	private Process workerProcess_;
	private JobObject jobObject_;
	/// <summary>
	/// 0 disables the memory cap and the 95% check.
	/// </summary>
	private ulong limit_;

	/// <summary>
	/// Subscribe before RunMessageLoop; Dispose clears all three.
	/// </summary>
	public event Marker MessageReceived;
	public event DataReadyHandler StateChanged;
	public event UpdateHandler ProfileLoaded;
}
