/*
 * Searches, slices, compares and decodes byte arrays, mostly to find text markers inside raw
 * buffers such as message headers. The FindSubArrayStart overloads all lead to one brute-force
 * scan that returns a nullable index, while IndexOf, LastIndexOf and SymbolPosition report a miss
 * as -1. String overloads first encode the marker with the caller's encoding, so every position
 * they return is a byte offset. FindSubstringInArray chains two searches with GetSubArray to pull
 * out text between markers. The comparison helpers end in the span-based ByteArraysEqual, which
 * returns false instead of throwing when a range runs past a buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fennetor.IO
{
    public static class ByteArrayHelper
    {
        /// <summary>
        /// Equals the -1 that IndexOf, LastIndexOf and SymbolPosition return when nothing is found.
        /// </summary>
        public const Int32 NotFound = -1;

        public static Int32? FindSubArrayStart(byte[] sourceToSearchIn, byte[] arrayToSearch, Int32 startPos)
        {
            return FindSubArrayStart(sourceToSearchIn, arrayToSearch, startPos, 0);
        }

        public static Int32? FindSubArrayStart(byte[] sourceToSearchIn, byte[] arrayToSearch, Int32 startPos, Int32 minLength)
        {
            // Passing the source length as the bound lets the match reach the end of the array.
            return FindSubArrayStart(sourceToSearchIn, arrayToSearch, startPos, minLength, sourceToSearchIn.Length);
        }

        public static Int32? FindSubArrayStart(byte[] sourceToSearchIn, byte[] arrayToSearch, Int32 startPos, Int32 minLength, Int32 interestingBytesCount)
        {
            // Tries each start position in turn and compares the whole pattern there, returning
            // the first full match or null.
            bool possibleMatch = false;
            Int32 possibleMatchPos = 0;

            Int32 arrLen = arrayToSearch.Length;
            // This is one past the last start index where the whole pattern still fits inside the
            // bound. For example, a 10-byte source and a 3-byte pattern give endMax 8, so the last
            // start tried is 7, covering bytes 7 to 9.
            Int32 endMax = Math.Min(sourceToSearchIn.Length, interestingBytesCount) - arrLen + 1;
            // The search begins minLength bytes after startPos, so a match must lie at least that
            // far ahead.
            Int32 startSearchPos = startPos + minLength;
            for (; startSearchPos < endMax; ++startSearchPos)
            {
                // An empty pattern skips the inner loop and matches at the first start position
                // tried, as long as that position is below endMax.
                possibleMatch = true;
                for (possibleMatchPos = 0; possibleMatchPos < arrLen; possibleMatchPos++)
                {
                    if (sourceToSearchIn[startSearchPos + possibleMatchPos] != arrayToSearch[possibleMatchPos])
                    {
                        possibleMatch = false;
                        break;
                    }
                }

                if (possibleMatch)
                {
                    return startSearchPos;
                }
            }

            return null;
        }

        public static Int32? FindSubArrayStart(byte[] sourceToSearchIn, byte[] arrayToSearch)
        {
            return FindSubArrayStart(sourceToSearchIn, arrayToSearch, 0);
        }

        /// <summary>
        /// Search network packages and HTTP(S) pages typically have Head and Body. This function
        /// attempts to locate the Body of the message, by snipping the Head out. It returns position
        /// of the first body byte. If the function failed to locate the boundary between Head and
        /// Body, nullable value is returned.
        /// </summary>
        /// <param name="sourceToSearchIn">Byte array, in which data is searched.</param>
        /// <param name="arrayToSearch">Head/Body boundary to be found.</param>
        /// <returns>Position of the first byte after head</returns>
        public static Int32? FindSubArrayEnd(byte[] sourceToSearchIn, byte[] arrayToSearch)
        {
            // For "HEAD\r\n\r\nBODY" with boundary "\r\n\r\n", the match starts at 4 and the
            // result is 8, the index of 'B'.
            Int32? startPosition = FindSubArrayStart(sourceToSearchIn, arrayToSearch, 0);
            if (!startPosition.HasValue)
            {
                return null;
            }

            Int32? result = startPosition;
            Int32 length = arrayToSearch.Length;
            if (!result.HasValue)
            {
                return null;
            }

            return result.GetValueOrDefault() + length;
        }

        public static Int32? FindSubArrayStart
        (
            byte[] sourceToSearchIn,
            String stringToSearch,
            Int32 startPos,
            Encoding encoding
        )
        {
            return FindSubArrayStart(sourceToSearchIn, StringToByte(stringToSearch, encoding), startPos);
        }

        public static Int32? FindSubArrayStart
        (
            byte[] sourceToSearchIn,
            String stringToSearch,
            Int32 startPos,
            Encoding encoding,
            Boolean moveToSignatureEnd
        )
        {
            var subArrayPosition = FindSubArrayStart(sourceToSearchIn, StringToByte(stringToSearch, encoding), startPos);
            if (moveToSignatureEnd && subArrayPosition.HasValue)
            {
                // The length is taken from the encoded bytes, not from the string's character
                // count, so the returned index stays correct for multi-byte encodings.
                var length = StringToByte(stringToSearch, encoding).Length;

                return subArrayPosition.Value+length;
            }
            
            return subArrayPosition;
        }

        public static Int32? FindSubArrayStart
        (
            byte[] sourceToSearchIn,
            String stringToSearch,
            Encoding encoding
        )
        {
            return FindSubArrayStart(sourceToSearchIn, StringToByte(stringToSearch, encoding), 0);
        }

        public static bool IsOutOfRange(byte[] array, int offset)
        {
            return !IsValidOffset(array, offset);
        }

        public static bool IsOutOfRange(byte[] array, int offset, int length)
        {
            return !IsValidConversionRange(array, offset, length);
        }

        /// <summary>
        /// The offset is valid only for a non-null array and a value from 0 to Length - 1. An empty
        /// array therefore has no valid offset.
        /// </summary>
        public static bool IsValidOffset(byte[] data, int offset)
        {
            if (data == null)
            {
                return false;
            }

            if (offset < 0)
            {
                return false;
            }

            return offset < data.Length;
        }

        /// <summary>
        /// The offset must itself be a valid index, so even a zero-length range in an empty array
        /// is rejected. The range's end (offset + length) may equal Length.
        /// </summary>
        public static bool IsValidConversionRange(byte[] data, int offset, int length)
        {
            if (!IsValidOffset(data, offset))
            {
                return false;
            }

            if (length < 0)
            {
                return false;
            }

            return offset + length <= data.Length;
        }

        /// <summary>
        /// Each pass jumps to the next candidate and then checks the full sequence. On a mismatch
        /// it resumes one byte later, and it stops once a candidate lies beyond endPosition.
        /// </summary>
        public static Int32 IndexOf(byte[] array, byte[] subArray, Int32 startPosition, Int32 endPosition, Boolean useSecondByte=false)
        {
            while (startPosition <= endPosition)
            {
                startPosition = FindFirstByteCandidate(array, subArray, startPosition, useSecondByte);

                if (startPosition < 0 || startPosition > endPosition)
                {
                    return -1;
                }

                // Take returns fewer bytes near the end of the array, so a partial tail never
                // counts as equal.
                if (array.Skip(startPosition).Take(subArray.Length).SequenceEqual(subArray))
                {
                    return startPosition;
                }

                startPosition++;
            }

            return -1;
        }

        /// <summary>
        /// The default end is the last start index where the whole sub-array fits.
        /// </summary>
        public static Int32 IndexOf(byte[] array, byte[] subArray, Int32 startPos, Boolean useSecondByte=false) => IndexOf(array, subArray, startPos, array.Length - subArray.Length, useSecondByte);

        /// <summary>
        /// Searches backward from startPosition over count bytes, covering indices startPosition
        /// down to startPosition - count + 1, and returns the highest index where the sub-array
        /// matches.
        /// </summary>
        public static Int32 LastIndexOf(byte[] array, byte[] subArray, Int32 startPosition, Int32 count)
        {
            if (startPosition < 0)
            {
                return -1;
            }

            if (startPosition >= array.Length || count < 0)
            {
                return -1;
            }

            if (startPosition - count < 0)
            {
                return -1;
            }

            Int32 subArrayLength = subArray.Length;
            Int32 position = startPosition;
            // The window passed to Array.LastIndexOf shrinks as position moves down, so the lower
            // bound stays fixed. With startPosition 10 and count 5, the first call scans 10..6.
            // After a failed candidate at 8, the next call scans 7..6.
            while (count - startPosition + position > 0)
            {
                position = Array.LastIndexOf(array, subArray[0], position, count - startPosition + position);
                if (position < 0)
                {
                    return -1;
                }

                // MemCmp reports a mismatch when the sub-array would run past the array's end, so
                // a candidate near the end is skipped rather than read out of bounds.
                if (MemCmp(array, position, subArray, 0, subArrayLength) == 0)
                {
                    return position;
                }
                position--;
            }
            return -1;
        }

        /// <summary>
        /// With useSecondByte the scan looks for the second pattern byte and then checks the byte
        /// just before it. This needs a sub-array of at least two bytes.
        /// </summary>
        private static Int32 FindFirstByteCandidate(Byte[] array, Byte[] subArray, Int32 startPosition, Boolean useSecondByte) {
            Byte firstByte = subArray[0];
            if (!useSecondByte) {
                return Array.IndexOf(array, firstByte, startPosition);
            }

            Int32 position = startPosition;
            while (true) {
                // Starting at position + 1 keeps position - 1 at or after startPosition, so the
                // index read on the next check is never negative.
                position = Array.IndexOf(array, subArray[1], position + 1);
                if (position < 0) {
                    return -1;
                }

                if (array[position - 1] == firstByte) {
                    return position - 1;
                }
            }
        }

        public static Byte[] StringToByte(String source, Encoding encoding)
        {
            return encoding.GetBytes(source);
        }

        /// <summary>
        /// endPos is inclusive, so startPos 3 and endPos 5 copy 3 bytes. When endPos reaches or
        /// passes the array end, everything from startPos to the end is returned instead.
        /// </summary>
        public static Byte[] GetSubArray(byte[] source, Int32 startPos, Int32 endPos)
        {
            if (endPos < source.Length) {
                Int32 length = endPos - startPos + 1;

                Byte[] result = new Byte[length];
                Array.ConstrainedCopy(source, startPos, result, 0, length);
                return result;
            }

            Int32 tailLength = source.Length - startPos;
            Byte[] tail = new Byte[tailLength];
            Array.ConstrainedCopy(source, startPos, tail, 0, tailLength);
            return tail;
        }

        public static String FindSubstringInArray
        (
            byte[] sourceToSearchIn,
            String startMarker,
            String endMarker,    
            ref Int32 startPos,
            out Int32 endPos,
            Encoding encoding
        )
        {
            return FindSubstringInArray(sourceToSearchIn, startMarker, endMarker, ref startPos, out endPos, encoding, false, 0, 0);
        }

        /// <summary>
        /// Works on a copy of startPos, so the caller's value is left unchanged. It returns the
        /// ASCII text from startPos up to, but not including, the end marker. endPos is still set
        /// to the marker's last byte.
        /// </summary>
        public static String FindASCIISubstringInArrayExcludeEndMarker
        (
            Byte[] sourceToSearchIn,
            String endMarker,
            Int32 startPos,
            out Int32 endPos
        )
        {
            var pos = startPos;
            return FindSubstringInArray(sourceToSearchIn, null, endMarker, ref pos, out endPos, Encoding.ASCII, true, 0, 0);
        }

        /// <summary>
        /// On success, startPos moves to the start marker (or past it when excluding markers) and
        /// endPos is set to the last byte of the end marker. On failure, null is returned, endPos
        /// is 0 and startPos is unchanged.
        /// </summary>
        public static String FindSubstringInArray
        (
            byte[] sourceToSearchIn,
            String startMarker,
            String endMarker,
            ref Int32 startPos,
            out Int32 endPos,
            Encoding encoding,
            Boolean excludeMarkers,
            Int32 minLength,
            Int32 bytesToSkipAfterStartMarker
        )
        {
            Int32? nullable = default(Int32?);
            Int32 startMarkerLength = 0;
            
            if (startMarker != null)
            {
                Byte[] startMarkerArray = StringToByte(startMarker, encoding);
                nullable = FindSubArrayStart(sourceToSearchIn, startMarkerArray, startPos);
                startMarkerLength = startMarkerArray.Length;
            }
            else
            {
                // A null start marker means the text begins at startPos itself and has zero marker
                // length.
                nullable = new Int32?(startPos);
            }

            endPos = 0;

            if (!nullable.HasValue)
            {
                return null;
            }

            Byte[] endMarkerArray = StringToByte(endMarker, encoding);
            // The end marker is searched only after the start marker plus minLength bytes, so the
            // two markers cannot overlap.
            Int32? markerStart = FindSubArrayStart(sourceToSearchIn, endMarkerArray, (nullable.Value + startMarkerLength), minLength);

            if (!markerStart.HasValue)
            {
                return null;
            }

            startPos = nullable.Value;
            // The end marker length is taken in encoded bytes, so endPos indexes the byte buffer
            // for any encoding.
            endPos = markerStart.Value + endMarkerArray.Length - 1;

            if (!excludeMarkers)
            {
                return encoding.GetString(GetSubArray(sourceToSearchIn, startPos, endPos));
            }

            // Example: in "a<b>xy</b>" with markers "<b>" and "</b>", the start marker is at 1 and
            // the end marker at 6, so endPos is 9. startPos becomes 4, and bytes 4..5 give "xy".
            startPos = startPos + (startMarkerLength + bytesToSkipAfterStartMarker);
            if (startPos == markerStart.Value)
            {
                return string.Empty;
            }

            return encoding.GetString(GetSubArray(sourceToSearchIn, startPos, endPos - endMarkerArray.Length));
        }

        public static String CutZeroes(String rawString)
        {
            Boolean flag;
            return CutZeroes(rawString, out flag);
        }

        /// <summary>
        /// The result starts at the first non-control character whose next character is also
        /// non-control, or which is the last character. Example: "\0\0AB\0C" gives "AB" and sets
        /// the flag. If no such character exists, the result is empty.
        /// </summary>
        public static String CutZeroes(String rawString, out Boolean containsInvalidChars)
        {
            containsInvalidChars = false;
            if (string.IsNullOrEmpty(rawString))
            {
                return rawString;
            }

            String str = string.Empty;
            var length = rawString.Length;
            for (int i = 0; i < length; i++)
            {
                var flag = char.IsControl(rawString[i]);
                if (flag)
                {
                    // The flag is set only for control characters skipped before the chosen start,
                    // not for any that come later.
                    containsInvalidChars = true;
                    continue;
                }

                if (i == length - 1 || !char.IsControl(rawString[i + 1]))
                {
                    str = rawString.Substring(i);
                    break;
                }
            }

            // Whatever follows the first null character in the kept text is dropped.
            for (int zeroPos = 0; zeroPos < str.Length; zeroPos++)
            {
                if (str[zeroPos] == '\0')
                {
                    str = str.Substring(0, zeroPos);
                    break;
                }
            }

            return str;
        }

        public static Int32 GetInt32LittleEndian(Byte[] array, Int64 position)
        {
            // The four bytes are combined least significant first, so 01 00 00 00 gives 1. A set
            // high bit in the fourth byte makes the result negative, so FF FF FF FF gives -1.
            return array[position] | (array[position + 1] << 8) | (array[position + 2] << 16) | (array[position + 3] << 24);
        }

        public static Boolean ByteArraysEqual(ReadOnlySpan<byte> buffer1, ReadOnlySpan<byte> buffer2, int count)
        {
            return ByteArraysEqual(buffer1, 0, buffer2, 0, count);
        }

        /// <summary>
        /// When either range would run past its buffer, the method returns false instead of letting
        /// Slice throw. A count of 0 with in-range start indices compares equal.
        /// </summary>
        public static Boolean ByteArraysEqual(ReadOnlySpan<byte> buffer1, int startIndex1, ReadOnlySpan<byte> buffer2, int startIndex2, int count)
        {
            if (buffer1.Length < startIndex1 + count ||
                buffer2.Length < startIndex2 + count)
            {
                return false;
            }

            return buffer1.Slice(startIndex1, count).SequenceEqual(buffer2.Slice(startIndex2, count));
        }

        public static int MemCmp(byte[] b1, byte[] b2, long count)
        {
            return MemCmp(b1, 0, b2, 0, (int)count);
        }

        /// <summary>
        /// Returns only 0 for equal and 1 otherwise, with no ordering, so callers may test only for
        /// zero.
        /// </summary>
        public static int MemCmp(byte[] buffer1, int offset1, byte[] buffer2, int offset2, int count)
        {
            return ByteArraysEqual(buffer1, offset1, buffer2, offset2, count) ? 0 : 1;
        }

        public static int SymbolPosition(byte[] data, byte sym, int maxPossiblePos)
        {
            return SymbolPosition(data, sym, 0, maxPossiblePos);
        }

        /// <summary>
        /// The byte at maxPossiblePos is still checked before the limit stops the scan, so that
        /// bound is inclusive. The end of the array also ends the search.
        /// </summary>
        public static int SymbolPosition(byte[] data, byte sym, int startOffset, int maxPossiblePos)
        {
            var index = startOffset;

            while (index < data.Length)
            {
                if (data[index] == sym)
                {
                    return index;
                }

                if (index >= maxPossiblePos)
                {
                    return -1;
                }

                index++;
            }

            return -1;
        }

        public static bool SequenceEqual(this byte[] data, int offset, byte[] sequence)
        {
            // Returns false when the sequence would extend past the end of data.
            return ByteArraysEqual(data, offset, sequence, 0, sequence.Length);
        }

        public static T[] GetSubArrayByStartAndLength<T>(T[] data, Int64 index, Int64 length)
        {
            // A length that runs past the end is clamped. For example, a 10-element array with
            // index 8 and length 5 copies 2 elements.
            if (index + length > data.Length)
            {
                length = data.Length - index;
            }

            T[] destfinal = new T[length];
            Array.Copy(data, index, destfinal, 0, length);

            return destfinal;
        }
    }
}
