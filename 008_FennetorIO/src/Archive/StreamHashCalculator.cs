/*
 * Computes MD5, SHA-1 and SHA-256 digests, chosen by flags, over byte chunks reported by a
 * DataAvailable event. Each chunk goes to every created algorithm, and unselected algorithms stay
 * null and are skipped. After the last chunk, call FinalizeAndGetResult, then Dispose to
 * unsubscribe and release the algorithms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Fennetor.Core.Analyzers;
using Fennetor.Core.Helpers;

namespace Fennetor.IO.Archive
{
	public class StreamHashCalculator : IDisposable
	{
		private MD5 _md5;

		private SHA1 _sha1;

		private SHA256 _sha256;

		private IReadOnlyCollection<HashAlgorithm> _hashAlgorithms;

		private readonly IRawDataAvailableTrigger _outputStream;

		public StreamHashCalculator(IRawDataAvailableTrigger outputStream, HashAlgorithmType hashAlgorithmType)
			: this(hashAlgorithmType)
		{
			// With zero flags no algorithm exists, so nothing subscribes and Dispose's null check
			// skips unsubscribing.
			if (hashAlgorithmType != 0)
			{
				_outputStream = outputStream;
				outputStream.DataAvailable += outputStream_DataAvailable;
			}
		}

		private StreamHashCalculator(HashAlgorithmType hashAlgorithmType)
		{
			if (hashAlgorithmType.HasFlag(HashAlgorithmType.Sha256))
			{
				_sha256 = System.Security.Cryptography.SHA256.Create();
			}
			if (hashAlgorithmType.HasFlag(HashAlgorithmType.Md5))
			{
				_md5 = MD5.Create();
			}
			if (hashAlgorithmType.HasFlag(HashAlgorithmType.Sha1))
			{
				_sha1 = System.Security.Cryptography.SHA1.Create();
			}
			// The fixed order (MD5, SHA-1, SHA-256) keeps nulls for unselected algorithms, which
			// the loops skip with ?.
			_hashAlgorithms = new HashAlgorithm[3]
			{
				_md5,
				_sha1,
				_sha256
			};
		}

		private void outputStream_DataAvailable(byte[] buffer, int offset, int bytesRead)
		{
			foreach (HashAlgorithm hashAlgorithm in _hashAlgorithms)
			{
				// A null output buffer only advances each running digest.
				hashAlgorithm?.TransformBlock(buffer, offset, bytesRead, null, 0);
			}
		}

		public Tuple<string, string, string> FinalizeAndGetResult()
		{
			byte[] array = new byte[0];
			foreach (HashAlgorithm hashAlgorithm in _hashAlgorithms)
			{
				// An empty final block closes each digest so its Hash is readable.
				hashAlgorithm?.TransformFinalBlock(array, 0, 0);
			}
			return new Tuple<string, string, string>(item2: HashHelper.GetHashString(_sha1?.Hash), item1: HashHelper.GetHashString(_md5?.Hash), item3: HashHelper.GetHashString(_sha256?.Hash));
		}

		public void Dispose()
		{
			if (_outputStream != null)
			{
				_outputStream.DataAvailable -= outputStream_DataAvailable;
			}
			// Leaving the using blocks disposes every non-null algorithm after the fields are
			// cleared.
			using (_md5)
			using (_sha1)
			using (_sha256)
			{
				_md5 = null;
				_sha1 = null;
				_sha256 = null;
			}
			_hashAlgorithms = null;
		}
	}
}
