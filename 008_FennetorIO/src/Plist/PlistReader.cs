using Fennetor.Core.Logging;

namespace Fennetor.IO.Plist
{
    /// <summary>
    /// Reads a property list into plain .NET values: dictionaries as IDictionary&lt;string, object&gt;,
    /// arrays as object[], and strings, numbers, booleans, dates and byte arrays as themselves.
    /// </summary>
    public static class PlistReader
    {
        public static object ReadPlist(string path, IBasicLogger logger, PlistType type)
        {
            return Read(System.IO.File.ReadAllBytes(path), path, logger, type);
        }

        public static object ReadPlist(FileInfo file, IBasicLogger logger, PlistType type)
        {
            if (file == null)
                return null;
            using (System.IO.Stream stream = file.OpenRead())
            using (System.IO.MemoryStream buffer = new System.IO.MemoryStream())
            {
                stream.CopyTo(buffer);
                return Read(buffer.ToArray(), file.FullName, logger, type);
            }
        }

        /// <summary>Null when the data is not of the type asked for; Auto takes either.</summary>
        private static object Read(byte[] data, string name, IBasicLogger logger, PlistType type)
        {
            bool binary = PlistParser.IsBinary(data);
            if ((type == PlistType.Binary && !binary) || (type == PlistType.Xml && binary))
            {
                logger?.Trace("{0} is not a {1} property list", name, type);
                return null;
            }
            PlistObject root = binary ? PlistParser.Parse(data) : PlistParser.ParseXml(data);
            return root?.GetValue();
        }
    }
}
