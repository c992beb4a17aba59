/*
 * Reads primitive values from a stream in a selectable byte order, extending the framework reader,
 * which decodes little-endian. Every constructor funnels into the private one, which records the
 * byte order and whether the reader owns the stream. The integer overrides check Endian on every
 * call, so it can be changed or toggled between reads.
 */
using System;
using System.IO;
using System.Text;

namespace Fennetor.IO
{
    public class BinaryReader : System.IO.BinaryReader
    {
        public static readonly Encoding DefaultEncoding = new UTF8Encoding();

        public const Endian DefaultEndian = Endian.LittleEndian;

        public BinaryReader(Stream input) : this(input, DefaultEncoding, DefaultEndian, false)
        {
        }

        public BinaryReader(Stream input, Endian endian) : this(input, DefaultEncoding, endian, false)
        {
        }

        public BinaryReader(Stream input, Encoding encoding) : this(input, encoding, DefaultEndian, false)
        {
        }

        public BinaryReader(Stream input, Encoding encoding, Endian endian) : this(input, encoding, endian, false)
        {
        }

        public BinaryReader(byte[] array) : this(new MemoryStream(array), DefaultEncoding, DefaultEndian, true)
        {
        }

        public BinaryReader(byte[] array, Encoding encoding) : this(new MemoryStream(array), encoding, DefaultEndian, true)
        {
        }

        public BinaryReader(byte[] array, Endian endian) : this(new MemoryStream(array), DefaultEncoding, endian, true)
        {
        }

        public BinaryReader(byte[] array, Encoding encoding, Endian endian) : this(new MemoryStream(array), encoding, endian, true)
        {
        }

        private Endian _endian;
        public Endian Endian { get => _endian; set => _endian = value; }


        /// <summary>
        /// True only for the byte-array constructors, whose wrapping MemoryStream belongs to this
        /// reader, so leaveOpen goes to the base as false and disposal closes it. Readers over a
        /// caller's stream pass leaveOpen true and leave it open.
        /// </summary>
        private readonly bool _ownsStream;
        private BinaryReader(Stream input, Encoding encoding, Endian endian, bool ownsStream) : base(input, encoding, !ownsStream)
        {
            Endian = endian;
            _ownsStream = ownsStream;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_ownsStream)
                BaseStream?.Dispose();
        }

        /// <summary>
        /// The base reader decodes little-endian, so any Endian other than LittleEndian makes each
        /// integer override hand its result to BinaryHelper.InvertEndian with this flag set.
        /// </summary>
        protected bool NeedInvertEndian => Endian != Endian.LittleEndian;

        /// <summary>
        /// Only the 16-, 32- and 64-bit integer reads are overridden; ReadSingle, ReadDouble,
        /// ReadDecimal, chars and strings keep the base layout whatever Endian says.
        /// </summary>
        public override short ReadInt16()
        {
            return BinaryHelper.InvertEndian(base.ReadInt16(), NeedInvertEndian);
        }

        public override ushort ReadUInt16()
        {
            return BinaryHelper.InvertEndian(base.ReadUInt16(), NeedInvertEndian);
        }

        public override int ReadInt32()
        {
            return BinaryHelper.InvertEndian(base.ReadInt32(), NeedInvertEndian);
        }

        public override uint ReadUInt32()
        {
            return BinaryHelper.InvertEndian(base.ReadUInt32(), NeedInvertEndian);
        }

        public override long ReadInt64()
        {
            return BinaryHelper.InvertEndian(base.ReadInt64(), NeedInvertEndian);
        }

        public override ulong ReadUInt64()
        {
            return BinaryHelper.InvertEndian(base.ReadUInt64(), NeedInvertEndian);
        }

        public long Position
        {
            get => BaseStream.Position;
            set => BaseStream.Position = value;
        }

        public long Seek(long offset, SeekOrigin seekOrigin)
        {
            return BaseStream.Seek(offset, seekOrigin);
        }

        public long Length => BaseStream.Length;
        /// <summary>
        /// Clamped at zero because a stream can sit past its end: Length 10 and Position 12 give 0,
        /// not -2, so ReachedEnd reports true.
        /// </summary>
        public long Remaining => Math.Max(Length - Position, 0);

        public bool ReachedEnd => Remaining == 0;

        /// <summary>
        /// BigEndian flips to LittleEndian; any other value becomes BigEndian.
        /// </summary>
        public void ToggleEndian()
        {
            Endian = Endian == Endian.BigEndian ? Endian.LittleEndian : Endian.BigEndian;
        }
    }
}
