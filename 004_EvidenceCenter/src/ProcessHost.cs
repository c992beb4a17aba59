/*
 * Runs an external program with its standard input, output and error redirected, keeps a bounded
 * backlog of recent output and error lines, and raises LineReceived for each line. Setting
 * IsStarted to true calls Run, which builds a fresh Process and begins asynchronous line reading.
 * WaitForExit and WaitForExitAsync start the process if it is not running. When the process exits,
 * completion waits until both streams report end of data; then OnStreamsClosed clears the started
 * flag, raises Exited and releases async waiters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

public class ProcessHost : IDisposable
{
	/// <summary>
	/// Recent standard output lines, cleared at the start of each run and trimmed to MaxLines.
	/// </summary>
	private readonly Queue<string> outputLines = new Queue<string>();

	private readonly Queue<string> errorLines = new Queue<string>();

	private readonly ProcessStartInfo startInfo;

	private Process process;

	/// <summary>
	/// Awaited by WaitForExitAsync and completed by OnStreamsClosed; replaced on every run.
	/// </summary>
	private TaskCompletionSource<bool> exitCompletion;

	/// <summary>
	/// Completed when standard output delivers its null end-of-data line.
	/// </summary>
	private TaskCompletionSource<bool> outputClosed;

	private TaskCompletionSource<bool> errorClosed;

	private bool started;

	private bool captureLines = true;

	private int maxLines = 100;

	public event EventHandler<int> Exited;

	/// <summary>
	/// Item1 is None for standard output lines and Compressed for standard error lines.
	/// </summary>
	public event EventHandler<Tuple<CompressionMode2, string>> LineReceived;

	public static Tuple<int, ProcessHost> Start(string fileName, EventHandler<Tuple<CompressionMode2, string>> handler, string arguments = "")
	{
		return Start(new ProcessStartInfo
		{
			FileName = fileName,
			Arguments = arguments
		}, handler);
	}

	public static Tuple<int, ProcessHost> Start(ProcessStartInfo startInfo, EventHandler<Tuple<CompressionMode2, string>> handler)
	{
		ProcessHost host = new ProcessHost(startInfo);
		if (handler != null)
		{
			host.LineReceived += handler;
		}
		// Blocks until exit; returning the host with the code lets callers read OutputLines and
		// ErrorLines afterwards.
		return new Tuple<int, ProcessHost>(host.WaitForExit(), host);
	}

	public static Task<Tuple<int, ProcessHost>> StartAsync(string fileName, EventHandler<Tuple<CompressionMode2, string>> handler, string arguments = "")
	{
		return StartAsync(new ProcessStartInfo
		{
			FileName = fileName,
			Arguments = arguments
		}, handler);
	}

	public static async Task<Tuple<int, ProcessHost>> StartAsync(ProcessStartInfo startInfo, EventHandler<Tuple<CompressionMode2, string>> handler)
	{
		ProcessHost host = new ProcessHost(startInfo);
		if (handler != null)
		{
			host.LineReceived += handler;
		}
		int exitCode = await host.WaitForExitAsync();
		return new Tuple<int, ProcessHost>(exitCode, host);
	}

	public ProcessHost(ProcessStartInfo startInfo)
	{
		this.startInfo = startInfo;
	}

	public ProcessHost(string fileName, string arguments = "")
		: this(new ProcessStartInfo
		{
			FileName = fileName,
			Arguments = arguments
		})
	{
	}

	public IReadOnlyList<string> OutputLines
	{
		get
		{
			// Returns a copy, so later lines from the event handlers do not change a list already
			// handed out.
			return outputLines.ToList().AsReadOnly();
		}
	}

	public IReadOnlyList<string> ErrorLines
	{
		get
		{
			return errorLines.ToList().AsReadOnly();
		}
	}

	public async Task WriteInputAsync(string line)
	{
		if (process != null)
		{
			// Writes the text as given, with no newline added; does nothing before the first run.
			await process.StandardInput.WriteAsync(line);
		}
	}

	public bool CaptureLines
	{
		get
		{
			return captureLines;
		}
		set
		{
			captureLines = value;
		}
	}

	public int MaxLines
	{
		get
		{
			return maxLines;
		}
		set
		{
			maxLines = value;
		}
	}

	public bool IsStarted
	{
		get
		{
			return started;
		}
		set
		{
			// True starts the process and false kills it; requesting the state it is already in
			// throws.
			if (started && value)
			{
				throw new ProcessStateException("Instance has already been started!");
			}
			if (!started && !value)
			{
				throw new ProcessStateException("Instance is not running!");
			}
			if (value)
			{
				Run();
			}
			else
			{
				// Kill does not clear started; that happens in OnStreamsClosed once both streams
				// close.
				process?.Kill();
			}
		}
	}

	private void Run()
	{
		if (started)
		{
			throw new ProcessStateException("Instance has already been started!");
		}
		outputLines.Clear();
		errorLines.Clear();
		// New completion sources on each run, so a restarted instance is not seen as already
		// finished.
		exitCompletion = new TaskCompletionSource<bool>();
		outputClosed = new TaskCompletionSource<bool>();
		errorClosed = new TaskCompletionSource<bool>();
		CreateProcess();
		started = true;
		process.Start();
		// Line events arrive on background threads from here on.
		process.BeginOutputReadLine();
		process.BeginErrorReadLine();
	}

	private void CreateProcess()
	{
		process?.Dispose();
		process = new Process
		{
			StartInfo = (startInfo ?? new ProcessStartInfo()),
			EnableRaisingEvents = true
		};
		// These settings are written into the caller's ProcessStartInfo object; redirection needs
		// UseShellExecute off.
		process.StartInfo.CreateNoWindow = true;
		process.StartInfo.UseShellExecute = false;
		process.StartInfo.RedirectStandardOutput = true;
		process.StartInfo.RedirectStandardInput = true;
		process.StartInfo.RedirectStandardError = true;
		process.OutputDataReceived += OnOutputDataReceived;
		process.ErrorDataReceived += OnErrorDataReceived;
		process.Exited += OnExited;
	}

	private void OnExited(object sender, EventArgs e)
	{
		// Exit can be reported before buffered lines are delivered; waiting for both end-of-data
		// signals lets every line be handled before Exited fires.
		Task.WhenAll(outputClosed.Task, errorClosed.Task).ContinueWith(OnStreamsClosed);
	}

	public async Task<int> WaitForExitAsync()
	{
		if (!started)
		{
			IsStarted = true;
		}
		await exitCompletion.Task.ConfigureAwait(false);
		return process.ExitCode;
	}

	public int WaitForExit()
	{
		if (!started)
		{
			IsStarted = true;
		}
		// Returns the exit code without waiting for OnStreamsClosed, so Exited may still be
		// pending.
		process.WaitForExit();
		return process.ExitCode;
	}

	private void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
	{
		HandleLine(outputLines, e.Data, CompressionMode2.None, MaxLines, CaptureLines, LineReceived, outputClosed.TrySetResult);
	}

	private void OnErrorDataReceived(object sender, DataReceivedEventArgs e)
	{
		HandleLine(errorLines, e.Data, CompressionMode2.Compressed, MaxLines, CaptureLines, LineReceived, errorClosed.TrySetResult);
	}

	private static void HandleLine(Queue<string> lines, string line, CompressionMode2 kind, int limit, bool skipEmptyLines, EventHandler<Tuple<CompressionMode2, string>> handler, Func<bool, bool> onClosed)
	{
		// Null data means the stream has ended, so the matching closed signal is set and nothing
		// is queued.
		if (line == null)
		{
			onClosed(true);
			return;
		}
		// Empty lines are dropped only when CaptureLines is true.
		if (skipEmptyLines && line == string.Empty)
		{
			return;
		}
		lines.Enqueue(line);
		// Passes the excess over the limit: with a limit of 100 and 101 queued lines the count is
		// 1.
		QueueTrimmer.DropOldest(lines, lines.Count - limit);
		// The event sender is null rather than this host.
		handler?.Invoke(null, new Tuple<CompressionMode2, string>(kind, line));
	}

	public void Dispose()
	{
		process?.Dispose();
	}

	private bool OnStreamsClosed(Task<bool[]> task)
	{
		started = false;
		// Uses -100 when there is no exited process to read a code from.
		int exitCode = ((process != null && process.HasExited) ? process.ExitCode : (-100));
		Exited?.Invoke(this, exitCode);
		return exitCompletion.TrySetResult(result: true);
	}
}
