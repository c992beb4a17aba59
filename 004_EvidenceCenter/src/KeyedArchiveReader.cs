/*
 * Reads keyed plist archives from a file, stream or byte array and pulls typed values out of them.
 * Each Open method wraps its input in a small source object whose OpenArchive delegate is run by
 * OpenSafely, so any parse exception is logged and turned into null. TryRead methods then check
 * for the top-level "$objects" array and take its entry at index 1 as the root dictionary. The
 * rest of the helpers follow integer references from a dictionary into that array and convert what
 * they find into strings, numbers, dates or dictionaries.
 */
using System;
using System.Collections.Generic;

using Fennetor.Core.Logging;


public static class KeyedArchiveReader
{
	/// <summary>
	/// Key of the top-level array that every integer reference in the archive indexes into.
	/// </summary>
	public const string ArchiveObjectsKey = "$objects";

	/// <summary>
	/// Keyed dictionaries store parallel arrays of references: this key holds the key references
	/// and NsObjectsKey holds the value references at the same positions.
	/// </summary>
	public const string NsKeysKey = "NS.keys";

	public const string NsObjectsKey = "NS.objects";

	public const string NsRelativeKey = "NS.relative";

	public const string NsBaseKey = "NS.base";

	public const string NsTimeKey = "NS.time";

	/// <summary>
	/// Used as the resource name in failure logs when the caller gives none.
	/// </summary>
	private const string UnknownResource = "[resource is unknown]";

	public static PlistObject OpenFile(Fennetor.IO.FileInfo file)
	{
		// Logs failures through a new ConsoleLogger2.
		return KeyedArchiveReader.OpenFileWithLogger(file, new ConsoleLogger2());
	}

	/// <summary>
	/// Returns null for a null file without logging; any failure while parsing is logged under the
	/// file's full name and also yields null.
	/// </summary>
	public static PlistObject OpenFileWithLogger(Fennetor.IO.FileInfo file, IBasicLogger logger)
	{
		PlistObject result;
		if (file == null)
		{
			result = null;
		}
		else
		{
			// Parsing waits until OpenSafely invokes the delegate, so exceptions thrown by the
			// parser are caught there.
			KeyedArchiveReader.FileSource source = new KeyedArchiveReader.FileSource();
			source.File = file;
			result = KeyedArchiveReader.OpenSafely(new Func<PlistObject>(source.OpenArchive), logger, source.File.FullName);
		}
		return result;
	}

	public static PlistObject OpenStream(System.IO.Stream stream, IBasicLogger logger, string resourceName = UnknownResource)
	{
		PlistObject result;
		if (stream == null)
		{
			result = null;
		}
		else
		{
			KeyedArchiveReader.StreamSource source = new KeyedArchiveReader.StreamSource();
			source.Stream = stream;
			result = KeyedArchiveReader.OpenSafely(new Func<PlistObject>(source.OpenArchive), logger, resourceName);
		}
		return result;
	}

	public static PlistObject OpenBytes(byte[] data, IBasicLogger logger, string resourceName = UnknownResource)
	{
		PlistObject result;
		if (data == null)
		{
			result = null;
		}
		else
		{
			KeyedArchiveReader.ByteArraySource source = new KeyedArchiveReader.ByteArraySource();
			source.Data = data;
			result = KeyedArchiveReader.OpenSafely(new Func<PlistObject>(source.OpenArchive), logger, resourceName);
		}
		return result;
	}

	/// <summary>
	/// Any exception from the delegate is caught, logged through the given logger and replaced by a
	/// null result, so callers only ever see null on failure.
	/// </summary>
	private static PlistObject OpenSafely(Func<PlistObject> open, IBasicLogger logger, string resourceName)
	{
		PlistObject result;
		try
		{
			result = open();
		}
		catch (Exception ex)
		{
			KeyedArchiveReader.LogOpenFailure(logger, resourceName, ex);
			result = null;
		}
		return result;
	}

	private static void LogOpenFailure(IBasicLogger logger, string resourceName, Exception exception)
	{
		// Blank or whitespace-only names are replaced before they are put into the message.
		if (String.IsNullOrWhiteSpace(resourceName))
		{
			resourceName = "";
		}
		string text = "" + resourceName + "";
		string text2 = "" + resourceName + "";
		string text3 = "" + exception.Message;
		// The message has three lines, the last being the exception's message, and is written at
		// trace level.
		logger.Trace(string.Concat(new string[]
			{
				text,
				Environment.NewLine,
				text2,
				Environment.NewLine,
				text3
			}), new object[0]);
	}

	/// <summary>
	/// A missing file is rejected before parsing, so nothing is logged for it; on every false
	/// result root is null.
	/// </summary>
	public static bool TryReadFile(Fennetor.IO.FileInfo file, IBasicLogger logger, out PlistArray objects, out PlistDictionary root)
	{
		bool result;
		if (file == null || !file.Exists)
		{
			objects = null;
			root = null;
			result = false;
		}
		else
		{
			result = KeyedArchiveReader.TryGetRoot(KeyedArchiveReader.OpenFileWithLogger(file, logger) as PlistDictionary, out objects, out root);
		}
		return result;
	}

	public static bool TryReadBytes(byte[] data, IBasicLogger logger, out PlistArray objects, out PlistDictionary root)
	{
		bool result;
		if (data == null)
		{
			objects = null;
			root = null;
			result = false;
		}
		else
		{
			// An empty resource name is passed, so failures are logged under a blank name.
			result = KeyedArchiveReader.TryGetRoot(KeyedArchiveReader.OpenBytes(data, logger, "") as PlistDictionary, out objects, out root);
		}
		return result;
	}

	/// <summary>
	/// Fails unless the archive is a dictionary whose "$objects" value is an array; with fewer than
	/// two entries objects is still returned but root is null.
	/// </summary>
	private static bool TryGetRoot(PlistDictionary archive, out PlistArray objects, out PlistDictionary root)
	{
		bool result;
		if (archive == null || (objects = archive.Get(ArchiveObjectsKey) as PlistArray) == null)
		{
			objects = null;
			root = null;
			result = false;
		}
		else if (objects.Count < 2)
		{
			root = null;
			result = false;
		}
		else
		{
			// The root is the entry at index 1; if that entry is not a dictionary the method
			// returns false.
			root = (objects[1] as PlistDictionary);
			result = (root != null);
		}
		return result;
	}

	/// <summary>
	/// The dictionary must not be null because TryGetValue is called on it directly; a value of the
	/// wrong type gives false with value left null.
	/// </summary>
	public static bool TryGetObject<T>(PlistDictionary dictionary, string key, out T value) where T : PlistObject
	{
		value = default(T);
		PlistObject item;
		bool result;
		if (!dictionary.TryGetValue(key, out item))
		{
			result = false;
		}
		else
		{
			value = (item as T);
			result = (value != null);
		}
		return result;
	}

	public static bool TryGetObjectAt<T>(PlistArray objects, int index, out T value) where T : PlistObject
	{
		value = default(T);
		PlistObject item;
		bool result;
		// An index outside the list is reported by TryGetListElement as false rather than thrown.
		if (!EnumerableExtensions.TryGetListElement<PlistObject>(objects, index, out item))
		{
			result = false;
		}
		else
		{
			value = (item as T);
			result = (value != null);
		}
		return result;
	}

	/// <summary>
	/// Reads the integer stored under key and uses it as an index into objects; a literal that
	/// GetCount rejects, or a target of the wrong type, gives false.
	/// </summary>
	public static bool TryGetReference<T>(PlistArray objects, PlistDictionary dictionary, string key, out T value, bool wideReference = false) where T : PlistObject
	{
		value = default(T);
		IntegerLiteral reference;
		if (!KeyedArchiveReader.TryGetObject<IntegerLiteral>(dictionary, key, out reference))
		{
			return false;
		}
		int index = KeyedArchiveReader.GetCount(reference, wideReference);
		if (index < 0)
		{
			return false;
		}
		return KeyedArchiveReader.TryGetObjectAt<T>(objects, index, out value);
	}

	public static bool TryGetDate(PlistDictionary dictionary, out System.DateTime date)
	{
		// On every false result date keeps DateParser's default value.
		date = DateParser.DefaultValue();
		PlistObject item;
		bool result;
		if (dictionary == null || !dictionary.TryGetValue(NsTimeKey, out item))
		{
			result = false;
		}
		else
		{
			PlistNumber number = item as PlistNumber;
			if (number == null)
			{
				result = false;
			}
			else
			{
				// The stored number is read as a double before conversion.
				date = DateParser.FromNanosecondsUtc(number.ToDouble(), false);
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// The value under key is used as an index, but only its first byte is read, so it names an
	/// entry from 0 to 255; that entry must be a dictionary.
	/// </summary>
	public static bool TryGetStringPairByKey(PlistDictionary dictionary, PlistArray objects, string key, out string first, out string second, bool wideReference = false)
	{
		first = String.Empty;
		second = String.Empty;
		IntegerLiteral reference;
		bool result;
		if (!KeyedArchiveReader.TryGetObject<IntegerLiteral>(dictionary, key, out reference) || objects == null)
		{
			result = false;
		}
		else
		{
			byte[] array = reference.GetBytes();
			// An empty literal or a first byte that is not below the array's count ends the lookup
			// before any indexing.
			if (array == null || array.Length == 0 || array[0] >= objects.Count)
			{
				result = false;
			}
			else
			{
				PlistDictionary pair = objects[array[0]] as PlistDictionary;
				result = pair != null && KeyedArchiveReader.TryGetStringPair(pair, objects, out first, out second, wideReference);
			}
		}
		return result;
	}

	/// <summary>
	/// Both lookups run regardless of outcome and the result is always true; a missing part leaves
	/// its out string null, not empty.
	/// </summary>
	public static bool TryGetStringPair(PlistDictionary dictionary, PlistArray objects, out string first, out string second, bool wideReference = false)
	{
		// NS.relative fills second and NS.base fills first.
		KeyedArchiveReader.TryGetString(dictionary, objects, NsRelativeKey, out second, wideReference);
		KeyedArchiveReader.TryGetString(dictionary, objects, NsBaseKey, out first, wideReference);
		return true;
	}

	public static bool TryGetString(PlistDictionary dictionary, PlistArray objects, string key, out string value, bool wideReference = false)
	{
		IntegerLiteral reference;
		bool result;
		value = null;
		// The key must hold an integer reference; the referenced object's value is then turned
		// into text with ToString.
		if (!KeyedArchiveReader.TryGetObject<IntegerLiteral>(dictionary, key, out reference) || reference == null)
		{
			result = false;
		}
		else
		{
			object obj = KeyedArchiveReader.ReadValue(reference, objects, wideReference);
			if (obj == null)
			{
				result = false;
			}
			else
			{
				value = obj.ToString();
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns -1 for anything that is not a non-empty integer literal that fits in the allowed
	/// width. For example, a 5-byte literal gives -1 when wideValue is false (limit 4) but is read
	/// as an Int64 when it is true (limit 8).
	/// </summary>
	public static int GetCount(PlistObject value, bool wideValue = false)
	{
		IntegerLiteral literal = value as IntegerLiteral;
		if (literal == null || literal.GetBytes() == null || literal.GetBytes().Length < 1)
		{
			return -1;
		}
		int maxLength = wideValue ? 8 : 4;
		if (literal.GetBytes().Length > maxLength)
		{
			return -1;
		}
		if (wideValue)
		{
			long longResult;
			if (!ByteConversions.TryReadInt64FromSource(literal, out longResult))
			{
				return -1;
			}
			// The 64-bit result is cast to int before it is returned.
			return (int)longResult;
		}
		int intResult;
		if (!ByteConversions.TryReadInt32FromSource(literal, out intResult))
		{
			return -1;
		}
		return intResult;
	}

	public static object ReadValue(IntegerLiteral reference, PlistArray objects, bool wideReference = false)
	{
		PlistObject resolved = KeyedArchiveReader.ResolveValue(reference, objects, wideReference);
		return resolved == null ? null : resolved.GetValue();
	}

	/// <summary>
	/// Returns null when objects is null, when the reference is invalid (-1), when it is 0, or when
	/// it is not below objects.Count; for example, index 3 in a 3-entry array gives null.
	/// </summary>
	public static PlistObject ResolveValue(IntegerLiteral reference, PlistArray objects, bool wideReference = false)
	{
		if (objects == null)
		{
			return null;
		}
		int index = KeyedArchiveReader.GetCount(reference, wideReference);
		if (index == -1 || index == 0)
		{
			return null;
		}
		if (objects.Count > index)
		{
			return objects[index];
		}
		return null;
	}

	/// <summary>
	/// References in both arrays are read as wide references.
	/// </summary>
	public static IDictionary<string, object> ReadDictionary(PlistDictionary dictionary, PlistArray objects)
	{
		PlistArray keys;
		IDictionary<string, object> result;
		if (!KeyedArchiveReader.TryGetObject<PlistArray>(dictionary, NsKeysKey, out keys))
		{
			result = null;
		}
		else
		{
			PlistArray values;
			if (!KeyedArchiveReader.TryGetObject<PlistArray>(dictionary, NsObjectsKey, out values))
			{
				result = null;
			}
			else
			{
				result = KeyedArchiveReader.ReadDictionaryEntries(keys, values, objects, true);
			}
		}
		return result;
	}

	/// <summary>
	/// Returns null if there are fewer value references than keys, or if any entry in either array
	/// is not an integer literal; extra values are ignored. Keys that resolve to null are skipped,
	/// a repeated key keeps its last value, and values may be null.
	/// </summary>
	public static IDictionary<string, object> ReadDictionaryEntries(PlistArray keys, PlistArray values, PlistArray objects, bool wideReference = false)
	{
		if (keys.Count > values.Count)
		{
			return null;
		}
		IDictionary<string, object> dictionary = new Dictionary<string, object>();
		for (int i = 0; i < keys.Count; i++)
		{
			IntegerLiteral keyReference = keys[i] as IntegerLiteral;
			if (keyReference == null)
			{
				return null;
			}
			IntegerLiteral valueReference = values[i] as IntegerLiteral;
			if (valueReference == null)
			{
				return null;
			}
			string text = KeyedArchiveReader.ReadValue(keyReference, objects, wideReference)?.ToString();
			if (text != null)
			{
				object value = KeyedArchiveReader.ReadValue(valueReference, objects, wideReference);
				dictionary[text] = value;
			}
		}
		return dictionary;
	}

	/// <summary>
	/// Works like ReadDictionaryEntries with wide references, but stores the resolved PlistObject
	/// for each key instead of its plain value.
	/// </summary>
	public static PlistDictionary ReadKeyedObject(PlistDictionary dictionary, PlistArray objects)
	{
		PlistArray keys;
		if (!KeyedArchiveReader.TryGetObject<PlistArray>(dictionary, NsKeysKey, out keys))
		{
			return null;
		}
		PlistArray values;
		if (!KeyedArchiveReader.TryGetObject<PlistArray>(dictionary, NsObjectsKey, out values))
		{
			return null;
		}
		if (keys.Count > values.Count)
		{
			return null;
		}
		PlistDictionary resultDictionary = new PlistDictionary(null, null, null);
		for (int i = 0; i < keys.Count; i++)
		{
			IntegerLiteral keyReference = keys[i] as IntegerLiteral;
			if (keyReference == null)
			{
				return null;
			}
			IntegerLiteral valueReference = values[i] as IntegerLiteral;
			if (valueReference == null)
			{
				return null;
			}
			string text = KeyedArchiveReader.ReadValue(keyReference, objects, true)?.ToString();
			if (text != null)
			{
				resultDictionary[text] = KeyedArchiveReader.ResolveValue(valueReference, objects, true);
			}
		}
		return resultDictionary;
	}

	/// <summary>
	/// A missing key, a non-string value or a null string all give String.Empty; the dictionary
	/// itself must not be null.
	/// </summary>
	public static string GetStringValue(PlistDictionary dictionary, string key)
	{
		PlistObject item;
		string result;
		if (!dictionary.TryGetValue(key, out item))
		{
			result = String.Empty;
		}
		else
		{
			PlistString text = item as PlistString;
			result = ((text == null) ? String.Empty : (text.ToString() ?? String.Empty));
		}
		return result;
	}

	/// <summary>
	/// Returns null when the key is missing or does not hold a data object.
	/// </summary>
	public static byte[] GetDataBytes(PlistDictionary dictionary, string key)
	{
		PlistObject item;
		byte[] result;
		if (!dictionary.TryGetValue(key, out item))
		{
			result = null;
		}
		else
		{
			PlistData data = item as PlistData;
			result = ((data == null) ? null : data.GetBytes());
		}
		return result;
	}

	/// <summary>
	/// Reads the number stored directly under key, with no reference lookup; it is null when the
	/// key is missing or holds another type.
	/// </summary>
	private static PlistNumber GetNumber(PlistDictionary dictionary, string key)
	{
		PlistObject item;
		PlistNumber result;
		if (!dictionary.TryGetValue(key, out item))
		{
			result = null;
		}
		else
		{
			result = (item as PlistNumber);
		}
		return result;
	}

	public static long? GetLongValue(PlistDictionary dictionary, string key)
	{
		return KeyedArchiveReader.GetNumber(dictionary, key)?.ToInt64();
	}

	public static double? GetDoubleValue(PlistDictionary dictionary, string key)
	{
		return KeyedArchiveReader.GetNumber(dictionary, key)?.ToDouble();
	}

	public static bool GetBoolValue(PlistDictionary dictionary, string key)
	{
		// A missing or non-numeric entry counts as false.
		return KeyedArchiveReader.GetNumber(dictionary, key)?.ToBoolean() ?? false;
	}

	/// <summary>
	/// Resolves a reference and keeps the result only when it is a number.
	/// </summary>
	public static PlistNumber ResolveEntry(IntegerLiteral reference, PlistArray objects, bool wideReference = false)
	{
		return KeyedArchiveReader.ResolveValue(reference, objects, wideReference) as PlistNumber;
	}

	/// <summary>
	/// value starts as defaultValue and keeps it unless the key holds a reference that resolves to
	/// a number.
	/// </summary>
	public static bool TryGetDouble(PlistDictionary dictionary, PlistArray objects, string key, out double? value, double? defaultValue = null, bool wideReference = false)
	{
		IntegerLiteral reference;
		bool result;
		value = defaultValue;
		if (!KeyedArchiveReader.TryGetObject<IntegerLiteral>(dictionary, key, out reference) || reference == null)
		{
			result = false;
		}
		else
		{
			PlistNumber number = KeyedArchiveReader.ResolveEntry(reference, objects, wideReference);
			if (number == null)
			{
				result = false;
			}
			else
			{
				value = new double?(number.ToDouble());
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Same lookup as TryGetDouble, with the number converted by ToInt32.
	/// </summary>
	public static bool TryGetInt(PlistDictionary dictionary, PlistArray objects, string key, out int value, int defaultValue = 0, bool wideReference = false)
	{
		IntegerLiteral reference;
		bool result;
		value = defaultValue;
		if (!KeyedArchiveReader.TryGetObject<IntegerLiteral>(dictionary, key, out reference) || reference == null)
		{
			result = false;
		}
		else
		{
			PlistNumber number = KeyedArchiveReader.ResolveEntry(reference, objects, wideReference);
			if (number == null)
			{
				result = false;
			}
			else
			{
				value = number.ToInt32();
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Same lookup as TryGetDouble, with the number converted by ToInt64.
	/// </summary>
	public static bool TryGetLong(PlistDictionary dictionary, PlistArray objects, string key, out long value, long defaultValue = 0L, bool wideReference = false)
	{
		IntegerLiteral reference;
		bool result;
		value = defaultValue;
		if (!KeyedArchiveReader.TryGetObject<IntegerLiteral>(dictionary, key, out reference) || reference == null)
		{
			result = false;
		}
		else
		{
			PlistNumber number = KeyedArchiveReader.ResolveEntry(reference, objects, wideReference);
			if (number == null)
			{
				result = false;
			}
			else
			{
				value = number.ToInt64();
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Each source class holds one input so its OpenArchive can be handed to OpenSafely as a
	/// parameterless delegate.
	/// </summary>
	private sealed class ByteArraySource
	{
		public byte[] Data;

		public ByteArraySource()
		{}
		internal PlistObject OpenArchive()
		{
			return PlistParser.Parse(this.Data);
		}
    }
	private sealed class FileSource
	{
		public Fennetor.IO.FileInfo File;

		public FileSource()
		{}
		internal PlistObject OpenArchive()
		{
			return PlistParser.Parse(this.File);
		}
    }
	private sealed class StreamSource
	{
		public System.IO.Stream Stream;

		public StreamSource()
		{}
		internal PlistObject OpenArchive()
		{
			return PlistParser.Parse(this.Stream);
		}
    }
}
