/*
 * Captures RAM into a timestamped .mem file and reports progress, and wraps hash and HMAC
 * algorithms chosen by name. CaptureRam builds an AcquisitionWorker holding the output path, the
 * cancellable context and this instance, then runs it under ExceptionHelper.SafeLoggedHandler. The
 * worker hands RamCaptureHelper.AcquireRam the shared status accumulator, ReportProgress and an
 * abort handler; the handler kills the process and deletes the partial file. The hash classes keep
 * a name and sizes in bits, and ComputeHash2 picks the implementation.
 */
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Threading;
using Fennetor.Core;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Acquisition.Ram;

public class RamCapture : IRamCapturer, ILoggingHost
{
	/// <summary>
	/// Multicast delegate changed without locks by the subscribe and unsubscribe methods and read
	/// once per report.
	/// </summary>
	private ProgressCallback progressHandler;

	private readonly ITaskLogger options;

	/// <summary>
	/// Filled in by RamCaptureHelper.AcquireRam during a run; CaptureRam returns its Status
	/// afterwards.
	/// </summary>
	private readonly TaskStatusAccumulator status;

	public RamCapture(ITaskLogger scanOptions)
	{
		options = scanOptions;
		status = new TaskStatusAccumulator();
	}

	public void OnProgressChanged(ProgressCallback handler)
	{
		ProgressCallback current = this.progressHandler;
		ProgressCallback previous;
		do
		{
			previous = current;
			ProgressCallback combined = (ProgressCallback)Delegate.Combine(previous, handler);
			// Swaps in the combined delegate only if no other thread changed the field since it
			// was read; otherwise the loop retries with the newer value, so concurrent
			// subscriptions are not lost.
			current = Interlocked.CompareExchange(ref this.progressHandler, combined, previous);
		}
		while (current != previous);
	}

	public void UnsubscribeProgress(ProgressCallback handler)
	{
		ProgressCallback current = this.progressHandler;
		ProgressCallback previous;
		do
		{
			previous = current;
			// Removing a handler that was never added leaves the list as it is; removing the last
			// one leaves null.
			ProgressCallback remaining = (ProgressCallback)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref this.progressHandler, remaining, previous);
		}
		while (current != previous);
	}

	public TaskStatus CaptureRam(string targetDirectory, out string outputPath, ICancellableTask context)
	{
		AcquisitionWorker worker = new AcquisitionWorker();
		worker.Logger = context;
		worker.Owner = this;
		// Full local date and time down to milliseconds, so captures to the same folder get
		// distinct names and an earlier capture is not overwritten.
		string text = $"RAM_{DateTime.Now:yyyy-MM-dd_HH-mm-ss-fff}.mem";
		worker.OutputPath = Fennetor.IO.Path.Combine(Fennetor.IO.Directory.EnsureExistence(targetDirectory), text);
		// Exceptions from the run go to SafeLoggedHandler, so outputPath is still returned after a
		// failure or a cancel, even when the file was deleted.
		ExceptionHelper.SafeLoggedHandler(this.options, worker.RunAcquisition, null, null);
		outputPath = worker.OutputPath;
		return this.status.Status;
	}

	private void AbortCapture(Process process, string filePath)
	{
		process.Kill();
		this.options.LogError("Ram capturing was canceled by the user", Array.Empty<object>());
		// Process.Kill does not wait for the process to exit, so this pause comes before the
		// partial file is checked and deleted.
		Thread.Sleep(1000);
		if (Fennetor.IO.File.Exists(filePath))
		{
			Fennetor.IO.File.Delete(filePath);
		}
	}

	private void ReportProgress(string stage, long done, long total)
	{
		ProgressCallback handler = this.progressHandler;
		if (handler != null)
		{
			// The long division truncates before the cast: 150 of 200 gives 0 and 200 of 200 gives
			// 1; a total of 0 throws DivideByZeroException.
			handler(stage, (int)(done / total));
		}
	}

	private sealed class AcquisitionWorker
	{
		public string OutputPath;

		public ICancellableTask Logger;

		public RamCapture Owner;

		public Action<Process, Exception> FailureHandler;

		internal void RunAcquisition()
		{
			try
			{
				// The ?? assignment creates the HandleAbort delegate once and reuses it on later
				// runs.
				RamCaptureHelper.AcquireRam(this.OutputPath, this.Logger, this.Owner.options, this.Owner.status, 500, this.Owner.ReportProgress, this.FailureHandler ?? (this.FailureHandler = this.HandleAbort), true);
			}
			catch (OperationCanceledException)
			{
				// Both cancellation types log the same message and return before the success
				// message.
				this.Owner.options.LogMessage("RAM acquisition was cancelled by user", Array.Empty<object>());
				return;
			}
			catch (CancelRequestedException)
			{
				this.Owner.options.LogMessage("RAM acquisition was cancelled by user", Array.Empty<object>());
				return;
			}
			this.Owner.options.LogMessage("Finished RAM acquisition", Array.Empty<object>());
		}

		internal void HandleAbort(Process process, Exception error)
		{
			this.Owner.AbortCapture(process, this.OutputPath);
		}
	}
}
/// <summary>
/// The byte sizes divide the bit sizes by 8 and truncate, so 12 bits gives 1 byte.
/// </summary>
public class HashAlgorithmBase
{
	private readonly string name;

	private uint digestBits;

	private uint blockBits;

	public string AlgorithmName()
	{
		return this.name;
	}

	public uint DigestBits()
	{
		return this.digestBits;
	}

	protected void SetDigestBits(uint value)
	{
		this.digestBits = value;
	}

	public uint BlockBits()
	{
		return this.blockBits;
	}

	protected void SetBlockBits(uint value)
	{
		this.blockBits = value;
	}

	/// <summary>
	/// Leaves both sizes at 0 until a subclass sets them, as HmacAlgorithm does.
	/// </summary>
	protected HashAlgorithmBase(string algorithmName)
	{
		this.name = algorithmName;
	}

	public HashAlgorithmBase(string algorithmName, uint digestSizeBits, uint blockSizeBits)
		: this(algorithmName)
	{
		this.SetDigestBits(digestSizeBits);
		this.SetBlockBits(blockSizeBits);
	}

	public virtual byte[] ComputeHash2(byte[] data)
	{
		byte[] result = null;
		// HashAlgorithm.Create returns null for a name it does not know, so this method then
		// returns null.
		using (HashAlgorithm hashAlgorithm = HashAlgorithm.Create(this.AlgorithmName()))
		{
			if (hashAlgorithm != null)
			{
				result = hashAlgorithm.ComputeHash(data);
			}
			return result;
		}
	}

	public uint DigestBytes()
	{
		return this.DigestBits() / 8u;
	}

	public uint BlockBytes()
	{
		return this.BlockBits() / 8u;
	}
}
public class Md4Algorithm : HashAlgorithmBase
{
	public Md4Algorithm()
		: base("MD4", 128u, 512u)
	{
	}

	public override byte[] ComputeHash2(byte[] data)
	{
		byte[] result = null;
		using (HashAlgorithm hashAlgorithm = new Sha1Algorithm())
		{
			result = hashAlgorithm.ComputeHash(data);
		}
		return result;
	}
}

public class HmacAlgorithm : HashAlgorithmBase
{
	private readonly HashAlgorithmBase innerAlgorithm;

	private readonly string innerName;

	private byte[] key;

	public HmacAlgorithm(string algorithmName = "sha1")
		: base("HMAC")
	{
		this.innerAlgorithm = CryptoTools.FindAlgorithmByName(algorithmName);
		// Both sizes are copied from the inner algorithm that CryptoTools finds by name.
		this.SetDigestBits(this.innerAlgorithm.DigestBits());
		this.SetBlockBits(this.innerAlgorithm.BlockBits());
		this.innerName = algorithmName;
	}

	/// <summary>
	/// Hides the base member and returns the inner algorithm name, which ComputeHash2 uses to
	/// choose its path.
	/// </summary>
	public new string DigestBytes()
	{
		return this.innerName;
	}

	public new byte[] BlockBytes()
	{
		return this.key;
	}

	public void SetKey(byte[] value)
	{
		this.key = value;
	}

	public override byte[] ComputeHash2(byte[] data)
	{
		if (this.DigestBytes().Equals("MD4", StringComparison.OrdinalIgnoreCase))
		{
			// An MD4 inner algorithm goes through CryptoTools.ComputeHmac. Any other name is
			// passed to HMAC.Create as "HMAC" plus that name, so "sha1" gives "HMACsha1".
			return CryptoTools.ComputeHmac(this.BlockBytes(), data, this.innerAlgorithm);
		}
		using (HMAC hMAC = HMAC.Create(this.AlgorithmName() + this.DigestBytes()))
		{
			// The key is the one given to SetKey.
			hMAC.Key = this.BlockBytes();
			return hMAC.ComputeHash(data);
		}
	}
}
