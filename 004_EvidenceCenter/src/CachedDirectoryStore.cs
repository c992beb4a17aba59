/*
 * Stores one object as an XML file in a results directory, which is created when the store is
 * constructed. The path is built from that directory and a sanitized form of the configured name.
 * LoadObject reads the file and deserializes it to the requested type. It returns null when no
 * name is set, when the file is missing, or when a caught read or parse error occurs; caught
 * errors are traced. Save serializes the object's runtime type and overwrites any existing file.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using Fennetor.Core.Logging;

public class CachedDirectoryStore
{
    private readonly string resultsDir;
    private readonly string fileName;
    private readonly IBasicLogger logger;

    private string ResultsDirectory => resultsDir;

    private string FileName => fileName;

    private IBasicLogger Logger => logger;

    public CachedDirectoryStore(string resultsDirectory, string fn, IBasicLogger lg)
    {
        // The directory kept is the value returned by EnsureExistence, not the raw argument.
        resultsDir = Fennetor.IO.Directory.EnsureExistence(resultsDirectory);
        fileName = fn;
        logger = lg;
    }

    private string GetFilePath()
    {
        // The path is recomputed on every call, and only the name passes through GetSafeFileName.
        return Path.Combine(ResultsDirectory, AppPaths.GetSafeFileName(FileName));
    }

    /// <summary>
    /// The as-cast gives null both when nothing was loaded and when the loaded object is not a T.
    /// </summary>
    public T LoadObject<T>() where T : class => LoadObject(typeof(T)) as T;

    public object LoadObject(Type pt)
    {
        if (FileName == null)
        {
            Logger?.Trace(ProfileHolder.DecodeString("", 9), ProfileHolder.DecodeString("", 9), pt.FullName);
            return null;
        }

        string filePath = GetFilePath();
        // A missing file returns null without tracing anything, unlike a failed read.
        if (!File.Exists(filePath))
        {
            return null;
        }

        // Each catch stores its exception for the one trace call after the try. The FileNotFound
        // and DirectoryNotFound handlers must come before IOException because both derive from it.
        // Any other exception type propagates.
        Exception exception;
        try
        {
            using StreamReader textReader = new(filePath);
            XmlSerializer xmlSerializer = new(pt);
            return xmlSerializer.Deserialize(textReader);
        }
        catch (DirectoryNotFoundException ex)
        {
            exception = ex;
        }
        catch (FileNotFoundException ex2)
        {
            exception = ex2;
        }
        catch (InvalidOperationException ex3)
        {
            exception = ex3;
        }
        catch (IOException ex4)
        {
            exception = ex4;
        }

        Logger?.Trace(ProfileHolder.DecodeString("", 9), FileName, filePath, SafeInvoker.FormatError(exception));
        return null;
    }

    public void Save(object pt)
    {
        SafeInvoker.RunFiltered(delegate
        {
            // With a null or empty name, Save returns without writing anything.
            if (string.IsNullOrEmpty(FileName))
            {
                return;
            }

            if (pt == null)
            {
                throw new ArgumentNullException(ProfileHolder.DecodeString("", 15));
            }

            string filePath = GetFilePath();
            try
            {
                using FileStream stream = new(filePath, FileMode.Create, FileAccess.Write, FileShare.Read);
                // The serializer uses the object's runtime type, so reading the file back needs
                // LoadObject with that type.
                new XmlSerializer(pt.GetType()).Serialize(stream, pt);
            }
            catch (IOException)
            {
                // Only IOException is caught here. A serializer InvalidOperationException leaves
                // this block.
                Logger?.Trace(ProfileHolder.DecodeString("", 15), FileName, filePath);
            }
        }, null, null);
    }
}
