/*
 * Looks up files by name in two fixed folders, the application folder and then the executable
 * folder, and opens what it finds. The static constructor fills the folder list once.
 * HasFileInSearchFolders and TryFindFile walk that list in the same order, and FindExistingFile
 * turns a miss into an empty string for the stream helpers. DeserializeStream reads XML into a
 * given type with DTD processing prohibited and no XML resolver.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using Fennetor.IO;

public static class FileLocator
    {
    static FileLocator()
        {
        searchFolders = new string[] { Path.ApplicationFolder, Path.ApplicationExecutableFolder };
        }
	static readonly string[] searchFolders;
	
    public static bool HasFileInSearchFolders(string fileName)
        {
        return searchFolders.Select((string folder) => Path.Combine(folder, fileName)).Any<string>(File.Exists);
        }
		
    private static bool TryFindFile(string fileName, out string filePath)
        {
        // FirstOrDefault yields null when no folder holds the file, and when both folders hold it
        // the earlier entry in searchFolders wins.
        filePath = searchFolders.Select((string folder) => Path.Combine(folder, fileName)).Where<string>(File.Exists).FirstOrDefault();
        return !string.IsNullOrEmpty(filePath);	
        }

    public static T DeserializeStream<T>(System.IO.Stream stream)
        {
        // Returns default(T) for a null stream, and also whenever the delegate never gets to
        // assign result.
        T result = default(T);
        if (stream == null)
            {
            return result;
            }

        SafeInvoker.RunFiltered(delegate ()
            {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                result = (T)xmlSerializer.Deserialize(reader);
                }
            }, null, null);
        return result;
        }
		
    public static void UseArchiveStream(string fileName, string entryName, Action<System.IO.Stream> action, bool flag = false)
        {
        Fennetor.IO.Archive.ZipHelper.UseFileStream(FindExistingFile(fileName), entryName, action, flag, true);
        }

    public static void ReadFileStream(string fileName, System.Action<System.IO.Stream> action)
        {
        using (Fennetor.IO.FileStream stream = File.OpenRead(FindExistingFile(fileName)))
            {
            action(stream);
            }
        }
		
    public static string FindExistingFile(string fileName)
        {
        string filePath;
        if (!TryFindFile(fileName, out filePath))
            {
            // ReadFileStream and UseArchiveStream pass this empty path on unchanged.
            return string.Empty;
            }

        return filePath;
        }
    }
