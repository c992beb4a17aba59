/*
 * Presents an encrypted page-based database file as a readable, seekable stream by decrypting
 * pages on demand into a separate writable stream. Read maps the current decrypted position to a
 * page number, loads that page and any later pages the request spans, then returns bytes from the
 * decrypted stream. LoadPage decrypts the header as page 0 through the subclass's DecryptHeader,
 * and other pages through DecryptPage. It remembers each loaded page, and Seek and Position share
 * the decrypted stream's cursor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.Header;

internal abstract class EncryptedPageStream : Fennetor.IO.FileStream
{
	private readonly HeaderType headerType;
	protected readonly int headerLength;
	protected readonly int pageOffset;
	protected readonly int pageSize;
	protected readonly Stream baseStream;
	private readonly Stream decryptedStream;
	protected readonly long decryptedLength;
	private readonly bool leaveOpen;
	private bool streamsDisposed;
	/// <summary>
	/// Page numbers already written to decryptedStream; LoadPage returns early for these, so each
	/// page is decrypted at most once per instance.
	/// </summary>
	private readonly HashSet<long> loadedPages = new HashSet<long>();
	protected readonly ICryptoProvider cipher;

	protected abstract byte[] DecryptHeader(ICryptoProvider cipher, byte[] data);

	protected EncryptedPageStream(HeaderType headerType, int headerLength, int pageOffset, int pageSize, Stream baseStream, ICryptoProvider cipher, Stream decryptedStream, bool leaveOpen)
		: base((baseStream as Fennetor.IO.FileStream)?.Name)
	{
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(headerLength >= 0);
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(pageOffset >= 0);
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(pageSize > 0);
		Guard.ThrowIfFalse<ArgumentNullException>(baseStream != null);
		Guard.ThrowIfFalse<ArgumentException>(baseStream.CanRead && baseStream.CanSeek);
		Guard.ThrowIfFalse<ArgumentNullException>(cipher != null);
		Guard.ThrowIfFalse<ArgumentNullException>(decryptedStream != null);
		Guard.ThrowIfFalse<ArgumentException>(decryptedStream.CanRead && decryptedStream.CanSeek && decryptedStream.CanWrite);
		this.headerType = headerType;
		this.headerLength = headerLength;
		this.pageOffset = pageOffset;
		this.pageSize = pageSize;
		this.baseStream = baseStream;
		this.cipher = cipher;
		this.decryptedStream = decryptedStream;
		this.leaveOpen = leaveOpen;
		// Read compares page numbers against this value, so it acts as the bound on which pages
		// may be loaded.
		this.decryptedLength = SqliteFileParser.ComputePageCount(baseStream.Length, headerType, pageSize, headerLength);
	}

	protected bool LoadPages(params long[] pageNumbers)
	{
		Guard.ThrowIfFalse<ArgumentNullException>(pageNumbers != null);
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(pageNumbers.Length != 0);
		// All stops at the first page that fails to load, so later pages in the list are not
		// tried.
		return pageNumbers.All<long>(new Func<long, bool>(this.LoadPage));
	}

	protected bool LoadPage(long pageNumber)
	{
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(pageNumber >= 0);
		if (this.loadedPages.Contains(pageNumber))
		{
			return true;
		}
		long offset = 0L;
		if (pageNumber > 0L)
		{
			// Page 0 is the header at offset 0; other pages start at the computed page start moved
			// back by pageOffset. The same offset is used in both streams, so decrypted bytes sit
			// where the page sits in the file.
			offset = SqliteFileParser.ComputePageStart(pageNumber, this.headerType, (long) this.pageSize, (long) this.headerLength) - this.pageOffset;
		}
		this.baseStream.Seek(offset, SeekOrigin.Begin);
		// Saved and restored around the write so that loading a page leaves the reader's cursor
		// unchanged.
		long position = this.decryptedStream.Position;
		this.decryptedStream.Seek(offset, SeekOrigin.Begin);
		byte[] data = pageNumber > 0L ? this.ReadPage() : this.ReadHeader();
		// An empty array means the base stream was already at its end; the page is not recorded,
		// so a later call tries it again.
		if (!data.Any())
		{
			return false;
		}
		StreamExtensions.WriteBytes(this.decryptedStream, data, 0);
		this.decryptedStream.Seek(position, SeekOrigin.Begin);
		this.loadedPages.Add(pageNumber);
		return true;
	}

	protected virtual byte[] ReadHeader()
	{
		if (this.baseStream.Position == this.baseStream.Length)
		{
			return new byte[0];
		}
		return this.DecryptHeader(this.cipher, StreamExtensions.ReadBytes(this.baseStream, this.headerLength));
	}

	protected virtual byte[] ReadPage()
	{
		if (this.baseStream.Position == this.baseStream.Length)
		{
			return new byte[0];
		}
		return this.DecryptPage(this.cipher, StreamExtensions.ReadBytes(this.baseStream, this.pageSize));
	}

	protected virtual byte[] DecryptPage(ICryptoProvider cipher, byte[] page)
	{
		Guard.ThrowIfFalse<ArgumentNullException>(page != null);
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(page.Length == this.pageSize);
		byte[] ciphertext = ArrayExtensions.Slice(page, 0, 0x3d0);
		byte[] iv = ArrayExtensions.Slice(page, 0x3d0, 0x10);
		ArrayExtensions.Slice(page, 0x3e0, 20);
		byte[] result = cipher.DeriveKey(iv, ciphertext, 0);
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(result.Length <= this.pageSize);
		// Shorter output is zero-padded to pageSize, so each loaded page fills its whole slot in
		// decryptedStream.
		if (result.Length < this.pageSize)
		{
			Array.Resize<byte>(ref result, this.pageSize);
		}
		return result;
	}

	public override bool CanRead
	{
		get
		{
			return !this.streamsDisposed;
		}
	}

	public override bool CanSeek
	{
		get
		{
			return !this.streamsDisposed;
		}
	}

	public override bool CanWrite
	{
		get
		{
			return false;
		}
	}

	public override long Length
	{
		get
		{
			return this.baseStream.Length;
		}
	}

	public override void SetLength(long value)
	{
		throw new NotSupportedException();
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		throw new NotSupportedException();
	}

	public override void Flush()
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// The target is clamped before being passed on with the same origin; with Length 4096,
	/// Seek(5000, Begin) lands at 4096, and an End offset is kept between -Length and 0.
	/// </summary>
	public override long Seek(long offset, SeekOrigin origin)
	{
		long num;
		switch (origin)
		{
			case SeekOrigin.Begin:
				num = Math.Min(offset, this.Length);
				break;

			case SeekOrigin.Current:
				num = Math.Min(offset, this.Length - this.Position);
				break;

			case SeekOrigin.End:
				num = Math.Min(0L, Math.Max(offset, -this.Length));
				break;

			default:
				num = 0L;
				break;
		}
		return this.decryptedStream.Seek(num, origin);
	}

	public override long Position
	{
		get
		{
			return this.decryptedStream.Position;
		}
		set
		{
			this.Seek(value, SeekOrigin.Begin);
		}
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		Guard.ThrowIfFalse<ArgumentNullException>(buffer != null);
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(offset >= 0);
		if (count == 0)
		{
			return 0;
		}
		Guard.ThrowIfFalse<ArgumentOutOfRangeException>(count > 0 && buffer.Length - offset >= count);
		// Positions inside a non-empty header always count as page 0.
		long pageNumber = SqliteFileParser.ComputePageCountInt(this.decryptedStream.Position, this.headerType, this.pageSize, this.headerLength);
		if ((this.headerLength != 0) && (this.decryptedStream.Position < this.headerLength))
		{
			pageNumber = 0L;
		}
		if (pageNumber > this.decryptedLength)
		{
			return 0;
		}
		if (!this.LoadPage(pageNumber))
		{
			return 0;
		}
		// This is the page holding the last requested byte; every page after the first, up to this
		// one, is loaded before reading so the returned bytes are plaintext.
		long lastPage = SqliteFileParser.ComputePageCountInt(this.decryptedStream.Position + count - 1, this.headerType, this.pageSize, this.headerLength);
		for (long next = pageNumber + 1; next <= lastPage; next++)
		{
			long nextStart = SqliteFileParser.ComputePageStart(next, this.headerType, (long) this.pageSize, (long) this.headerLength) - this.pageOffset;
			// A page that starts inside the header is the header page itself, already loaded as
			// page 0.
			if (nextStart < this.headerLength)
			{
				continue;
			}
			if (next > this.decryptedLength || !this.LoadPage(next))
			{
				// If a later page cannot be loaded, the read is cut to end where that page starts,
				// so only bytes from loaded pages are returned.
				count = (int) Math.Min((long) count, nextStart - this.decryptedStream.Position);
				break;
			}
		}
		return this.decryptedStream.Read(buffer, offset, count);
	}

	protected override void Dispose(bool disposing)
	{
		// streamsDisposed is set only when both streams are closed here; with leaveOpen the caller
		// keeps ownership of them.
		if (disposing && !this.leaveOpen)
		{
			this.streamsDisposed = true;
			this.baseStream?.Dispose();
			this.decryptedStream?.Dispose();
		}
		base.Dispose(disposing);
	}
}
