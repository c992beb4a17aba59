/*
 * Writes primitive values in a selectable byte order, extending the framework writer, which emits
 * little-endian. Constructors without a stream create a MemoryStream that the writer owns,
 * presized when a capacity is given. Constructors that take a stream leave the caller's stream
 * open on dispose. The integer Write overrides check Endian on every call, and ToArray gathers
 * everything written so far.
 */
using System;
using System.IO;
using System.Text;

namespace Fennetor.IO
{
    public class BinaryWriter : System.IO.BinaryWriter
    {
        public static readonly Encoding DefaultEncoding = new UTF8Encoding();

        public const Endian DefaultEndian = Endian.LittleEndian;

        /// <summary>
        /// Set only by the MemoryStream constructors; it makes the base constructor's leaveOpen
        /// false and lets Dispose close OutStream.
        /// </summary>
        private readonly bool _ownsStream;
        public BinaryWriter() : this(new MemoryStream(), DefaultEncoding, DefaultEndian, true)
        {
        }

        public BinaryWriter(Encoding encoding) : this(new MemoryStream(), encoding, DefaultEndian, true)
        {
        }

        public BinaryWriter(Endian endian) : this(new MemoryStream(), DefaultEncoding, endian, true)
        {
        }

        public BinaryWriter(int capacity) : this(new MemoryStream(capacity), DefaultEncoding, DefaultEndian, true)
        {
        }

        public BinaryWriter(int capacity, Encoding encoding) : this(new MemoryStream(capacity), encoding, DefaultEndian, true)
        {
        }

        public BinaryWriter(int capacity, Endian endian) : this(new MemoryStream(capacity), DefaultEncoding, endian, true)
        {
        }

        public BinaryWriter(int capacity, Encoding encoding, Endian endian) : this(new MemoryStream(capacity), encoding, endian, true)
        {
        }

        public BinaryWriter(Stream output) : this(output, DefaultEncoding, DefaultEndian, false)
        {
        }

        public BinaryWriter(Stream output, Endian endian) : this(output, DefaultEncoding, endian, false)
        {
        }

        public BinaryWriter(Stream output, Encoding encoding) : this(output, encoding, DefaultEndian, false)
        {
        }

        public BinaryWriter(Stream output, Encoding encoding, Endian endian) : this(output, encoding, endian, false)
        {
        }

        private BinaryWriter(Stream output, Encoding encoding, Endian endian, bool ownsStream) : base(output, encoding, !ownsStream)
        {
            _ownsStream = ownsStream;
            Endian = endian;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (_ownsStream)
                OutStream?.Dispose();
        }

        private Endian _endian;
        public Endian Endian { get => _endian; set => _endian = value; }

        /// <summary>
        /// The base writer emits little-endian, so for any other Endian the 16-, 32- and 64-bit
        /// integer overloads pass the value through BinaryHelper.InvertEndian with this flag set.
        /// Float, double, decimal, char and string overloads are not overridden and keep the base
        /// layout.
        /// </summary>
        protected bool NeedInvertEndian => Endian != Endian.LittleEndian;

        /// <summary>
        /// Read-only here, and taken straight from OutStream, so the stream must support Position
        /// and Length.
        /// </summary>
        public long Position => OutStream.Position;

        public long Length => OutStream.Length;

        public override void Write(short value)
        {
            base.Write(BinaryHelper.InvertEndian(value, NeedInvertEndian));
        }

        public override void Write(ushort value)
        {
            base.Write(BinaryHelper.InvertEndian(value, NeedInvertEndian));
        }

        public override void Write(int value)
        {
            base.Write(BinaryHelper.InvertEndian(value, NeedInvertEndian));
        }

        public override void Write(uint value)
        {
            base.Write(BinaryHelper.InvertEndian(value, NeedInvertEndian));
        }

        public override void Write(long value)
        {
            base.Write(BinaryHelper.InvertEndian(value, NeedInvertEndian));
        }

        public override void Write(ulong value)
        {
            base.Write(BinaryHelper.InvertEndian(value, NeedInvertEndian));
        }

        public void ToggleEndian()
        {
            Endian = Endian == Endian.BigEndian ? Endian.LittleEndian : Endian.BigEndian;
        }

        /// <summary>
        /// Returns the whole stream content from offset 0, not just the bytes before Position.
        /// </summary>
        public byte[] ToArray()
        {
            if (OutStream is MemoryStream mems)
                return mems.ToArray();

            // For other streams the position is saved, the stream is rewound and copied into a
            // buffer presized to Length, and the position is then restored so later writes
            // continue where they left off. This needs a seekable stream whose Length fits in an
            // int.
            var pos = Position;
            OutStream.Position = 0;

            using (var ms = new MemoryStream((int) Length))
            {
                OutStream.CopyTo(ms);
                OutStream.Position = pos;
                return ms.ToArray();
            }
        }
    }
}
