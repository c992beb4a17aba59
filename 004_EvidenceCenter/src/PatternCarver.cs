/*
 * Finds regions of scanned data that begin with one of several header patterns and end with a
 * footer, and reports each region's offset and length. In Fixed mode headers and footer are all
 * signatures; each hit reaches FindMatches, which records header offsets and pairs them with the
 * next footer within the length limit. In Custom mode only headers are signatures, and a hit hands
 * a chunk of up to maxLength bytes to CarveSegment, which searches it for the footer. AddSignature
 * lets subclasses reject Custom-mode carves.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Fennetor.IO;
public class PatternCarver : SignatureScanner {
    private static readonly System.Text.Encoding textEncoding;
    private readonly PatternCarver.CarvingMode mode;
    private long maxLength;
    protected System.Collections.Generic.IList<byte[]> Patterns;
    protected byte[] Pattern;
    private readonly System.Collections.Generic.IList<long> startOffsets = new System.Collections.Generic.List<long>();
    private PatternCarver(long maxLength, PatternCarver.CarvingMode mode) : base(new System.Collections.Generic.List<byte[]>()) {
        if (maxLength < 0) {
            // Zero is accepted; a negative limit is rejected in both modes.
            throw new System.ArgumentException("Argument should be positive or zero for custom carving", "maxLength");
        }
        this.maxLength = maxLength;
        this.mode = mode;
    }
    /// <summary>
    /// Text patterns become UTF-8 bytes before the byte-array constructor takes them.
    /// </summary>
    public PatternCarver(System.Collections.Generic.IEnumerable<string> patterns, string pattern, long maxLength, PatternCarver.CarvingMode mode) : this(System.Linq.Enumerable.Select<string, byte[]>(patterns, text => textEncoding.GetBytes(text)), textEncoding.GetBytes(pattern), maxLength, mode) {
    }
    public PatternCarver(System.Collections.Generic.IEnumerable<byte[]> patterns, byte[] pattern, long maxLength, PatternCarver.CarvingMode mode) : this(maxLength, mode) {
        Patterns = System.Linq.Enumerable.ToList<byte[]>(patterns);
        Pattern = pattern;
    }
    public void FindMatch(byte[] header, byte[] footer, int maxLength) {
        Patterns = new byte[][] {
            header
        };
        Pattern = footer;
        // Zero or negative falls back to 5 MiB (5,242,880 bytes); the mode stays as constructed.
        this.maxLength = maxLength > 0 ? maxLength : 1024 * 1024 * 5;
    }
    protected override System.Collections.Generic.IEnumerable<byte[]> GetSignatures() {
        System.Collections.Generic.List<byte[]> signatures = new System.Collections.Generic.List<byte[]>(this.Patterns);
        // In Custom mode the footer is not a signature, since CarveSegment searches for it
        // instead.
        if (this.mode == PatternCarver.CarvingMode.Fixed) {
            signatures.Add(this.Pattern);
        }
        return signatures;
    }
    protected override void HandleChunk(SegmentTransfer segment) {
        if (this.mode == PatternCarver.CarvingMode.Fixed) {
            this.FindMatches(segment);
            return;
        }
        segment.WriteChunk(segment.Length, this.maxLength, new ProgressToken(this.CarveSegment));
        base.Scan(segment);
    }
    protected virtual void FindMatches(SegmentTransfer segment) {
        long position = segment.Position;
        byte[] data = base.Accumulator.ReadBytes(position, segment.Length);
        if (System.Linq.Enumerable.Any<byte[]>(this.Patterns, header => Fennetor.IO.ByteArrayHelper.MemCmp(header, data, header.Length) == 0)) {
            this.startOffsets.Add(segment.Position);
            return;
        }
        // A footer seen before any recorded header is ignored.
        if (!System.Linq.Enumerable.Any<long>(this.startOffsets)) {
            return;
        }
        if (Fennetor.IO.ByteArrayHelper.MemCmp(data, this.Pattern, this.Pattern.Length) != 0) {
            return;
        }
        // Keeps starts that lie before the footer by less than maxLength: start 100, footer at 600
        // and limit 1000 pass, and with a 4-byte footer the reported length is 600 + 4 - 100 =
        // 504.
        foreach (long start in System.Linq.Enumerable.Where<long>(this.startOffsets, offset => this.RaiseMatch(offset, position))) {
            base.RaiseMatch(start, position + this.Pattern.Length - start);
        }
        // All pending starts, kept or not, are dropped once a footer matches.
        this.startOffsets.Clear();
    }
    protected bool RaiseMatch(long start, long end) {
        if (end > start) {
            return end - start < maxLength;
        }
        return false;
    }
    private void CarveSegment(SegmentTransfer segment) {
        byte[] data = base.Accumulator.ReadBytes(segment.Position, segment.Length);
        int index = base.FindMatch(Pattern, data, 0);
        if (index < 0) {
            return;
        }
        // With EndOffset 1000, 200 bytes read, and a 4-byte footer at index 50, the length is 1000
        // - 150 + 4 = 854.
        long length = segment.EndOffset - (data.Length - index) + Pattern.Length;
        byte[] carved = base.Accumulator.ReadBytes(segment.StartOffset, length);
        if (this.AddSignature(carved)) {
            base.RaiseMatch(segment.StartOffset, length);
        }
    }
    protected virtual bool AddSignature(byte[] data) {
        return true;
    }
    static PatternCarver() {
        textEncoding = System.Text.Encoding.UTF8;
    }
    public enum CarvingMode {
        Fixed = 0,
        Custom = 1,
    }
}
