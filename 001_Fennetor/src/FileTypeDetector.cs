/*
 * Works out a document type string for a file, first from its name and then from its leading
 * bytes. ExtractFileType tries GetTypeByName on the file's own name and then on an optional
 * original name. Only when both give nothing does it read a 19-byte header and test it against the
 * Signatures table through MatchesSignature, in a fixed order where the first match decides. Two
 * signature branches look deeper: one opens the file with OpenMcdf's CompoundFileReader and probes
 * its root streams, the other hands one archive entry to TextEntryReader.ReadEntry through
 * ZipHelper and falls back to the name's extension. Signatures and KnownExtensions are built once
 * in the static constructor and only read after that.
 */
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Archive;
using OpenMcdf;
using CFStorage = OpenMcdf.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using FileInfo = Fennetor.IO.FileInfo;
using FileStream = Fennetor.IO.FileStream;
using Path = Fennetor.IO.Path;
using Stream = System.IO.Stream;
using StreamReader = Fennetor.IO.StreamReader;

internal static class FileTypeDetector
{
    /// <summary>
    /// Maps a key string to the header test run for it. MatchesSignature looks keys up here, so a
    /// key that is not present makes its check in ExtractFileType return false rather than throw.
    /// </summary>
    private static readonly Dictionary<string, IChunkSource2> Signatures;

    /// <summary>
    /// Extension names accepted by the last step of GetTypeByName. They are searched in order with
    /// FirstOrDefault, so the earliest equal entry is the one returned.
    /// </summary>
    private static readonly string[] KnownExtensions;

    /// <summary>
    ///  [Content_Types].xml
    /// </summary>
    public const string ContentTypesPath = "[Content_Types].xml";

    /// <summary>
    /// Resolves the type from a file name.
    /// </summary>
    /// <param name="name">file name</param>
    private static string GetTypeByName(string name)
    {
        // The result is the matched text itself rather than a separate type name: the same
        // transformed text that was tested as a suffix, or the KnownExtensions entry. An empty
        // string means no match.
        var matcher = new ExtensionMatcher();
        // Null, empty or whitespace names give an empty string, which ExtractFileType treats as no
        // answer before moving on.
        if (string.IsNullOrWhiteSpace(name))
        {
            return string.Empty;
        }
        // The suffix checks run in this order and the first hit returns. If one tested suffix ends
        // with another, the longer one must stay above the shorter one, or it can never be
        // reached.
        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("\u3584\u0C19\ue8c6\ubd91\udfef", 13)))
        {
            return ProfileHelper.TransformText("\u3584\u0C19\ue8c6\ubd91\udfef", 13);
        }
        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("\u3585\u0C19\ue8c7\ubd91\udfef", 13)))
        {
            return ProfileHelper.TransformText("\u3585\u0C19\ue8c7\ubd91\udfef", 13);
        }
        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("\u3580\u0C19\ue8d0\ubd91\udfef", 13)))
        {
            return ProfileHelper.TransformText("\u3580\u0C19\ue8d0\ubd91\udfef", 13);
        }
        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("\u3581\u0C19\ue8d0\ubd91\udfef", 13)))
        {
            return ProfileHelper.TransformText("\u3581\u0C19\ue8d0\ubd91\udfef", 13);
        }
        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("\u3582\u0C19\ue8d0\ubd91\udfef", 13)))
        {
            return ProfileHelper.TransformText("\u3582\u0C19\ue8d0\ubd91\udfef", 13);
        }
        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("\u3583\u0C19\ue8d0\ubd91\udfef", 13)))
        {
            return ProfileHelper.TransformText("\u3583\u0C19\ue8d0\ubd91\udfef", 13);
        }
        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("\u3590\u0C19\ue8d0\ubd91\udfef", 13)))
        {
            return ProfileHelper.TransformText("\u3590\u0C19\ue8d0\ubd91\udfef", 13);
        }
        // The extension is taken with Path.GetExtension(name, true), and NameMatcher.TrimMarker
        // then strips a marker from it. The value is only read by the KnownExtensions search
        // below, so setting it before the last suffix check does not affect that check.
        matcher.Extension = NameMatcher.TrimMarker(Path.GetExtension(name, true), ProfileHelper.TransformText("\u3591\u0C19\ue8d0\ubd91\udfef", 13), StringComparison.InvariantCulture);
        if (NameMatcher.EndsWith(name, ProfileHelper.TransformText("\u3596\u0C19\ue8d0\ubd91\udfef", 13)))
        {
            return ProfileHelper.TransformText("\u3596\u0C19\ue8d0\ubd91\udfef", 13);
        }
        // MatchesExtension compares the stored Extension with each entry through
        // NameMatcher.AreEqual, and FirstOrDefault yields null when none is equal.
        string k = KnownExtensions.FirstOrDefault(matcher.MatchesExtension);
        // A null from the search becomes an empty string, so every no-match path returns the same
        // value.
        if (!(k != null))
        {
            return string.Empty;
        }
        return k;
    }

    /// <summary>
    /// Returns a type string for file, or null when neither the names nor the content identify it.
    /// originalName and options may be null, and options is used only for log messages and traces.
    /// </summary>
    internal static string ExtractFileType(FileInfo file, string originalName = null, ITaskLogger options = null)
    {
        // reader first holds the name-based results. It is later reused as the callback target in
        // the archive branch, so its Value when that branch starts is whatever the originalName
        // lookup left there.
        var reader = new TextEntryReader();
        reader.Value = GetTypeByName(file.Name);
        if (!string.IsNullOrWhiteSpace(reader.Value))
        {
            return reader.Value;
        }
        // A null originalName reaches GetTypeByName, which returns an empty string for it, so
        // control goes on to the content checks.
        reader.Value = GetTypeByName(originalName);
        if (!string.IsNullOrWhiteSpace(reader.Value))
        {
            return reader.Value;
        }
        // Files of 19 bytes or less are rejected before the file is opened, because the header
        // read below needs 20 bytes to exist beyond this test. For example, a 19-byte file is
        // logged and returns null, while a 20-byte file is read.
        if (file.Length <= 19L)
        {
            // options is cast to IBasicLogger for logging, and the message is given the file's
            // full path.
            if (options != null)
            {
                ((IBasicLogger)options).LogMessage(ProfileHelper.TransformText("\u3342\u0c50\ue8bb\ubd91\udfef\u4321\u6239\ub1cd", 2), file.FullName);
            }
            return null;
        }
        using (FileStream stream = file.OpenRead())
        {
            // A null or unreadable stream is logged and gives null.
            if (stream == null || !stream.CanRead)
            {
                if (options != null)
                {
                    ((IBasicLogger)options).LogMessage(ProfileHelper.TransformText("\u3341\u0c56\ue8a8\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2), file.FullName);
                }
                return null;
            }
            // 19 bytes covers the farthest-reaching test in Signatures: an 8-byte sequence at
            // offset 9 ends at byte 17, and the longest sequence read from the start is 16 bytes.
            byte[] header = new byte[19];
            // A short read returns null without logging anything.
            if (stream.Read(header, 0, 19) != 19)
            {
                return null;
            }
            // Each check below passes a Signatures key and the same header. The first true result
            // returns its type, so the order decides between signatures that could both match.
            if (MatchesSignature(ProfileHelper.TransformText("\u34fd\u0c57\ue8b2\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u334f\u0c55\ue8a8\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34e0\u0c54\ue8b2\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u334c\u0c51\ue8a3\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34e1\u0c52\ue8c2\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u3318\u0c5f\ue8aa\ubd91\udfef\u4321\u6239\ub1cd", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34ed\u0c48\ue8c2\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u331f\u0c5d\ue8a3\ubd91\udfef\u4321\u6239\ub1cd", 2);
            }
            // This check and the one above lead to the same result under different keys.
            if (MatchesSignature(ProfileHelper.TransformText("\u34ee\u0c48\ue8c2\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u331f\u0c5d\ue8a3\ubd91\udfef\u4321\u6239\ub1cd", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34ea\u0c4a\ue8b0\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u3308\u0c57\ue8b2\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34eb\u0c4a\ue8b0\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u3316\u0c57\ue8b2\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34ec\u0c4a\ue8b0\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u3329\u0c52\ue8a6\ubd91\udfef\u4321\u6239\ub1cd", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34f5\u0c4a\ue8b0\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u3344\u0c56\ue8a5\ubd91\udfef\u4321\u6239\ub1cd", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34f4\u0c48\ue8c2\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u3315\u0c5c\ue8a1\ubd91\udfef\u4321\u6239\ub1cd", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34de\u0c59\ue8bb\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u3356\u0c57\ue8b2\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34df\u0c59\ue8bb\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u3353\u0c57\ue8b2\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2);
            }
            if (MatchesSignature(ProfileHelper.TransformText("\u34df\u0c4b\ue8bf\ubd91\udfef\u4321\u6239", 2), header))
            {
                return ProfileHelper.TransformText("\u3350\u0c51\ue8a3\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2);
            }
            // This branch reads the file as a compound file and decides its type from the streams
            // found in its root storage.
            if (MatchesSignature(ProfileHelper.TransformText("\u34d3\u0c48\ue8c2\ubd91\udfef\u4321\u6239", 2), header))
            {
                // The header read left the position at 19, so it is reset to 0 before
                // CompoundFileReader parses the file from the start.
                stream.Position = 0L;
                using (CompoundFileReader compound = new CompoundFileReader(stream, false))
                {
                    CFStorage root = compound.RootStorage;
                    // A missing root storage is traced with the file's full path and returns null.
                    if (root == null)
                    {
                        if (options != null)
                        {
                            ((IBasicLogger)options).Trace(ProfileHelper.TransformText("\u3526\u0c49\ue8c7\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2) + file.FullName + ProfileHelper.TransformText("\u3528\u0c49\ue8c0\ubd91\udfef\u4321\u6239\ub1cd", 2));
                        }
                        return null;
                    }
                    // The probes run in this order and the first stream found decides the type. A
                    // root with none of these streams returns null.
                    if (StructuredStorageProbe.HasCatalogStream(root))
                    {
                        return ProfileHelper.TransformText("\u3353\u0c57\ue8b2\ubd91\udfef\u4321\u6239\ub1cd", 2);
                    }
                    if (StructuredStorageProbe.HasWorkBookStream(root))
                    {
                        return ProfileHelper.TransformText("\u3357\u0c51\ue8bb\ubd91\udfef\u4321\u6239\ub1cd", 2);
                    }
                    if (StructuredStorageProbe.HasPowerPointStream(root))
                    {
                        return ProfileHelper.TransformText("\u3344\u0c51\ue8a3\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717\u542c", 2);
                    }
                    if (StructuredStorageProbe.HasBookStream(root))
                    {
                        return ProfileHelper.TransformText("\u3343\u0c51\ue8a3\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717\u542c", 2);
                    }
                    if (StructuredStorageProbe.HasSummaryInformationStream(root))
                    {
                        return ProfileHelper.TransformText("\u3328\u0c55\ue8a8\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2);
                    }
                    return null;
                }
            }
            // This branch reads one named entry of an archive through ZipHelper and scans its text
            // with TextEntryReader. Any exception in this branch is caught below, whereas the
            // compound branch above has no such catch.
            if (MatchesSignature(ProfileHelper.TransformText("\u34d2\u0c48\ue8c2\ubd91\udfef\u4321\u6239", 2), header))
            {
                // Rewinds past the 19 header bytes so that ZipHelper sees the archive from its
                // start.
                stream.Position = 0L;
                try
                {
                    // ReachedEnd is cleared so that only a ReadEntry scan during this call, one
                    // that ends without a match, can set it.
                    reader.ReachedEnd = false;
                    // reader.ReadEntry is passed as the callback that receives the entry's stream;
                    // whether and when it runs is decided inside ZipHelper.
                    ZipHelper.UseFileStream(stream, ProfileHelper.TransformText("\u3549\u0c50\ue8b6\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717\u542c", 2), new Action<Stream>(reader.ReadEntry), false, false);
                    // A finished scan with no match leaves Value null, so this returns null and
                    // skips the extension fallback.
                    if (reader.ReachedEnd)
                    {
                        return reader.Value;
                    }
                    // A Value set by a marker match in ReadEntry is returned here. Otherwise the
                    // method falls back to the file's extension.
                    if (!string.IsNullOrEmpty(reader.Value))
                    {
                        return reader.Value;
                    }
                    // The extension comes from originalName when one is given, read without the
                    // dot through GetExtension(originalName, false). Otherwise it comes from
                    // file.Extension with leading dots trimmed. Value is reused to hold it.
                    reader.Value = (!string.IsNullOrWhiteSpace(originalName)) ? Path.GetExtension(originalName, false) : file.Extension.TrimStart('.');
                    // The extension is compared with three candidates and then with four more,
                    // using NameMatcher.AreEqual. The candidate's own text is returned, not the
                    // extension as written, and no match returns null.
                    string[] array = new string[3]
                    {
                        ProfileHelper.TransformText("\u332c\u0c57\ue8b2\ubd91\udfef\u4321\u6239", 2),
                        ProfileHelper.TransformText("\u331f\u0c5d\ue8b6\ubd91\udfef\u4321\u6239", 2),
                        ProfileHelper.TransformText("\u334e\u0c4d\ue8a6\ubd91\udfef\u4321\u6239", 2)
                    };
                    for (int i = 0; i < array.Length; i++)
                    {
                        string text = array[i];
                        if (NameMatcher.AreEqual(reader.Value, text))
                        {
                            return text;
                        }
                    }
                    array = new string[4]
                    {
                        ProfileHelper.TransformText("\u3525\u0c49\ue8b2\ubd91\udfef\u4321\u6239", 2),
                        ProfileHelper.TransformText("\u3525\u0c4b\ue8b0\ubd91\udfef\u4321\u6239", 2),
                        ProfileHelper.TransformText("\u3525\u0c49\ue8b5\ubd91\udfef\u4321\u6239\ub1cd\u0ed9\u2717", 2),
                        ProfileHelper.TransformText("\u3528\u0c48\ue8c8\ubd91\udfef\u4321\u6239\ub1cd", 2)
                    };
                    for (int i = 0; i < array.Length; i++)
                    {
                        string text = array[i];
                        if (NameMatcher.AreEqual(reader.Value, text))
                        {
                            return text;
                        }
                    }
                    return null;
                }
                catch (Exception)
                {
                    if (options != null)
                    {
                        ((IBasicLogger)options).LogMessage(ProfileHelper.TransformText("\u335c\u0c60\ue8b0\ubd91\udfef\u4321\u6239\ub1cd", 2), file.FullName);
                    }
                    return null;
                }
            }
            // No signature key matched the header.
            return null;
        }
    }

    /// <summary>
    /// Looks up key in Signatures and returns what the stored test's TryAppend reports for header.
    /// An unknown key gives false.
    /// </summary>
    private static bool MatchesSignature(string key, byte[] header)
    {
        IChunkSource2 signature = null;
        if (!Signatures.TryGetValue(key, out signature))
        {
            return false;
        }
        return signature.TryAppend(header);
    }

    /// <summary>
    /// Builds both tables once, before the class is first used. Each Signatures entry is either a
    /// ByteSignature, whose bytes are listed in order, or an OffsetSignature, which holds one or
    /// more pairs of an offset and a byte array. Every listed sequence lies inside the 19 header
    /// bytes that ExtractFileType reads.
    /// </summary>
    static FileTypeDetector()
    {
        Signatures = new Dictionary<string, IChunkSource2>
        {
            {
                ProfileHelper.TransformText("\u36c5\u130d\ue84c\ubd4b", 14),
                new ByteSignature(123, 92, 114, 116, 102, 49)
            },
            {
                ProfileHelper.TransformText("\u36b3\u1301\ue84c\ubd4b", 14),
                new ByteSignature(37, 80, 68, 70, 45)
            },
            {
                ProfileHelper.TransformText("\u3698\u1302\ue84c\ubd4b", 14),
                new ByteSignature(208, 207, 17, 224, 161, 177, 26, 225)
            },
            {
                ProfileHelper.TransformText("\u369c\u130d\ue84c\ubd4b", 14),
                new ByteSignature(80, 75, 3, 4)
            },
            {
                ProfileHelper.TransformText("\u36be\u130c\ue84c\ubd4b", 14),
                new ByteSignature(91, 118, 101, 114, 93)
            },
            {
                ProfileHelper.TransformText("\u36be\u130c\ue84c\ubd4b", 14),
                new OffsetSignature(new KeyValuePair<int, byte[]>(9, new byte[3]
                {
                    74,
                    69,
                    68
                }))
            },
            {
                ProfileHelper.TransformText("\u36c3\u130c\ue84c\ubd4b", 14),
                new ByteSignature(70, 70, 70, 70, 73, 73, 73, 73)
            },
            {
                ProfileHelper.TransformText("\u36b4\u1302\ue84c\ubd4b", 14),
                new ByteSignature(70, 70, 70, 70, 73, 73, 73, 73)
            },
            {
                ProfileHelper.TransformText("\u36bb\u1305\ue84c\ubd4b", 14),
                new ByteSignature(255, 87, 80, 67)
            },
            {
                ProfileHelper.TransformText("\u36a1\u1301\ue84c\ubd4b", 14),
                new ByteSignature(35, 32, 86, 69, 32, 35)
            },
            {
                ProfileHelper.TransformText("\u36ae\u1301\ue84c\ubd4b", 14),
                new ByteSignature(35, 32, 86, 86, 32, 35)
            },
            {
                ProfileHelper.TransformText("\u36c8\u1309\ue84c\ubd4b", 14),
                new OffsetSignature(new KeyValuePair<int, byte[]>(0, new byte[7]
                {
                    87,
                    111,
                    114,
                    100,
                    80,
                    114,
                    111
                }), new KeyValuePair<int, byte[]>(9, new byte[3]
                {
                    76,
                    87,
                    80
                }))
            },
            {
                ProfileHelper.TransformText("\u36cc\u1303\ue84c\ubd4b", 14),
                new ByteSignature(60, 77, 73, 70, 70, 105, 108, 101)
            },
            {
                ProfileHelper.TransformText("\u36c9\u1308\ue84c\ubd4b", 14),
                new OffsetSignature(new KeyValuePair<int, byte[]>(9, new byte[8]
                {
                    71,
                    69,
                    82,
                    66,
                    73,
                    76,
                    68,
                    66
                }))
            },
            {
                ProfileHelper.TransformText("\u36cf\u1300\ue84c\ubd4b", 14),
                new ByteSignature(72, 87, 80, 32, 68, 111, 99, 117, 109, 101, 110, 116, 32,
                70, 105, 108)
            }
        };
        // The order of KnownExtensions matters only where entries are equal, because
        // FirstOrDefault returns the first equal one.
        KnownExtensions = new string[]
        {
            ProfileHelper.TransformText("\u3884\u130d\ue84c\ubd4b", 14),
            ProfileHelper.TransformText("\u3891\u131d\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u389f\u130d\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3899\u130d\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3886\u131b\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3888\u131b\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u389f\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u389e\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3888\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3897\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u388c\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u388d\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3881\u131c\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3880\u131c\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3889\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u388a\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u388f\u1317\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3893\u1318\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3883\u131c\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3882\u131c\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3897\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3896\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u389a\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u389b\u131a\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3894\u131c\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3882\u131c\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u3883\u131c\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u38c5\u1307\ue843\ubd4b", 14),
            ProfileHelper.TransformText("\u38c5\u1315\ue84f\ubd4b", 14),
            ProfileHelper.TransformText("\u38c4\u1315\ue84f\ubd4b", 14),
            ProfileHelper.TransformText("\u38c5\u1315\ue84f\ubd4b", 14),
            ProfileHelper.TransformText("\u38aa\u131a\ue848\ubd4b", 14),
            ProfileHelper.TransformText("\u38b0\u1310\ue850\ubd4b", 14),
            ProfileHelper.TransformText("\u380e\u131f\ue850\ubd4b", 14),
            ProfileHelper.TransformText("\u38ae\u131c\ue850\ubd4b", 14),
            ProfileHelper.TransformText("\u38ae\u131c\ue844\ubd4b", 14),
            ProfileHelper.TransformText("\u38ac\u131a\ue848\ubd4b", 14),
            ProfileHelper.TransformText("\u38aa\u1317\ue848\ubd4b", 14),
            ProfileHelper.TransformText("\u389e\u132b\ue843\ubd4b", 14),
            ProfileHelper.TransformText("\u389f\u132b\ue843\ubd4b", 14),
            ProfileHelper.TransformText("\u389c\u1313\ue84f\ubd4b", 14),
            ProfileHelper.TransformText("\u388c\u130d\ue84c\ubd4b", 14)
        };
    }

    /// <summary>
    /// Carries the extension for GetTypeByName so that MatchesExtension can serve as the predicate
    /// for FirstOrDefault.
    /// </summary>
    private sealed class ExtensionMatcher
    {
        public string Extension;

        [NonSerialized]
        internal string CachedValue;

        public ExtensionMatcher()
        {
        }

        /// <summary>
        /// Compares the stored Extension with value using NameMatcher.AreEqual. Extension must be
        /// set before the search calls this method.
        /// </summary>
        internal bool MatchesExtension(string value)
        {
            return NameMatcher.AreEqual(Extension, value);
        }
    }

    /// <summary>
    /// Holds the result of the archive entry scan. Value is the detected type or null, and
    /// ReachedEnd is set to true only when ReadEntry runs out of lines without finding a marker.
    /// </summary>
    private sealed class TextEntryReader
    {
        public string Value;

        public bool ReachedEnd;

        [NonSerialized]
        internal string CachedName;

        public TextEntryReader()
        {
        }

        /// <summary>
        /// Reads the entry line by line and stops at the first line that contains one of the
        /// markers, setting Value to the matching type. The loop also stops at the first empty
        /// line, not only at the end of the stream, and then records no match.
        /// </summary>
        internal void ReadEntry(Stream stream)
        {
            string text;
            using (StreamReader streamReader = new StreamReader(stream))
            {
                while (!string.IsNullOrEmpty(text = streamReader.ReadLine()))
                {
                    if (NameMatcher.Contains(text, ProfileHelper.TransformText("\u36c5\u1604\ue84f", 8)))
                    {
                        Value = ProfileHelper.TransformText("\u36bf\u1605\ue84f", 8);
                        return;
                    }
                    if (NameMatcher.Contains(text, ProfileHelper.TransformText("\u36c8\u1614\ue84f", 8)))
                    {
                        Value = ProfileHelper.TransformText("\u36c2\u1605\ue84f", 8);
                        return;
                    }
                    if (NameMatcher.Contains(text, ProfileHelper.TransformText("\u36c5\u1604\ue84f", 8)))
                    {
                        Value = ProfileHelper.TransformText("\u36bf\u1605\ue84f", 8);
                        return;
                    }
                }
                // Reached only when no marker was found. ExtractFileType checks ReachedEnd to
                // return null at once.
                Value = null;
                ReachedEnd = true;
            }
        }
    }
}
