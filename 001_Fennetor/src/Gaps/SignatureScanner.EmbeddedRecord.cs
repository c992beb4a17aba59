using System;
using System.Text;

public abstract partial class SignatureScanner
{
    /// <summary>
    /// The bytes of one carved record whose fields are each introduced by a tag (the
    /// "signature"): the value follows the first occurrence of its tag.
    /// </summary>
    public sealed class EmbeddedRecord
    {
        private readonly byte[] data;

        public EmbeddedRecord(byte[] data)
        {
            this.data = data ?? new byte[0];
        }

        /// <summary>The index just past the first occurrence of the tag, or -1.</summary>
        private int ValueStart(byte[] signature)
        {
            for (int i = 0; i <= data.Length - signature.Length; i++)
            {
                int j = 0;
                while (j < signature.Length && data[i + j] == signature[j])
                {
                    j++;
                }
                if (j == signature.Length)
                {
                    return i + j;
                }
            }
            return -1;
        }

        /// <summary>The zero-terminated UTF-8 text after the tag; null when the tag is absent.</summary>
        public string ReadName(byte[] signature)
        {
            int start = ValueStart(signature);
            if (start < 0)
            {
                return null;
            }
            int end = start;
            while (end < data.Length && data[end] != 0)
            {
                end++;
            }
            return Encoding.UTF8.GetString(data, start, end - start);
        }

        /// <summary>The text after the tag, trimmed of surrounding white space when asked.</summary>
        public string FindText(byte[] signature, bool trim)
        {
            string text = ReadName(signature);
            return trim && text != null ? text.Trim() : text;
        }

        /// <summary>The byte after the tag, or -1 when the tag is absent.</summary>
        public int ReadByteAfterSignature(byte[] signature)
        {
            int start = ValueStart(signature);
            if (start < 0 || start >= data.Length)
            {
                return -1;
            }
            return data[start];
        }

        /// <summary>The 7-bit variable-length number after the tag (low groups first); 0 when absent.</summary>
        public uint ReadVarUInt(byte[] signature)
        {
            int start = ValueStart(signature);
            uint value;
            return start >= 0 && TryReadVarUInt(start, out value) ? value : 0u;
        }

        /// <summary>The number after the tag read as seconds since 1970 (UTC).</summary>
        public bool TryReadDate(byte[] signature, out DateTime date)
        {
            date = default(DateTime);
            int start = ValueStart(signature);
            uint seconds;
            if (start < 0 || !TryReadVarUInt(start, out seconds) || seconds == 0)
            {
                return false;
            }
            date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
            return true;
        }

        private bool TryReadVarUInt(int start, out uint value)
        {
            value = 0;
            int shift = 0;
            for (int i = start; i < data.Length && shift < 35; i++, shift += 7)
            {
                value |= (uint)(data[i] & 0x7F) << shift;
                if ((data[i] & 0x80) == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
