using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.Base.Helpers
{
    /// <summary>
    /// A media file format: its kind, the signature its leading bytes match (none when it is known
    /// by extension only) and its file extensions, the first being the one it is saved under.
    /// </summary>
    public sealed class MediaFileInfo
    {
        private readonly string[] extensions;

        public MediaFileInfo(MediaFileType mediaFileType, params string[] extensions)
            : this(mediaFileType, null, extensions)
        {
        }

        public MediaFileInfo(MediaFileType mediaFileType, IChunkSource2 options, params string[] extensions)
        {
            MediaFileType = mediaFileType;
            Options = options;
            this.extensions = (extensions ?? new string[0]).Select(WithDot).ToArray();
        }

        public MediaFileType MediaFileType { get; }

        /// <summary>The signature of the format, or null when only the extension tells it.</summary>
        public IChunkSource2 Options { get; }

        public IEnumerable<string> ExtensionsWithDot => extensions;

        public string ExtensionWithDot => extensions.FirstOrDefault();

        private static string WithDot(string extension)
        {
            return string.IsNullOrEmpty(extension) || extension[0] == '.' ? extension : "." + extension;
        }
    }
}
