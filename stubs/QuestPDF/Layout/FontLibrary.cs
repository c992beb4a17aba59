// Stand-in for the QuestPDF package (not served here): the fonts PDFsharp draws with. The font
// folders of the system (Windows and Linux) are scanned once; each TrueType/OpenType file is known
// by the family and style in its name table. A family that is not installed resolves to a common
// sans-serif face, so text is always drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Fonts;

namespace QuestPDF.Layout
{
    internal sealed class FontLibrary : IFontResolver
    {
        private static readonly string[] DefaultFamilies = { "Arial", "Segoe UI", "Liberation Sans", "DejaVu Sans", "Helvetica" };
        private static readonly object Sync = new object();
        private static FontLibrary _instance;

        private readonly Dictionary<string, List<Face>> _families = new Dictionary<string, List<Face>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, byte[]> _data = new Dictionary<string, byte[]>();

        private sealed class Face
        {
            public string Path;
            public bool Bold;
            public bool Italic;
        }

        /// <summary>The library, installed as PDFsharp's font resolver unless one is set already.</summary>
        public static FontLibrary Instance
        {
            get
            {
                lock (Sync)
                {
                    if (_instance == null)
                    {
                        _instance = new FontLibrary();
                        if (GlobalFontSettings.FontResolver == null)
                            GlobalFontSettings.FontResolver = _instance;
                    }
                    return _instance;
                }
            }
        }

        private FontLibrary()
        {
            foreach (string folder in FontFolders().Where(Directory.Exists))
            {
                IEnumerable<string> files;
                try
                {
                    files = Directory.EnumerateFiles(folder, "*.*", SearchOption.AllDirectories)
                        .Where(f => f.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".otf", StringComparison.OrdinalIgnoreCase))
                        .ToList();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (string file in files)
                    AddFont(file);
            }
            DefaultFamily = DefaultFamilies.FirstOrDefault(HasFamily) ?? _families.Keys.OrderBy(k => k).FirstOrDefault();
        }

        /// <summary>The family used where none of the asked ones is installed; null with no fonts at all.</summary>
        public string DefaultFamily { get; }

        public bool HasFamily(string family) => family != null && _families.ContainsKey(family);

        private static IEnumerable<string> FontFolders()
        {
            string windows = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            if (!string.IsNullOrEmpty(windows))
                yield return windows;
            string windir = Environment.GetEnvironmentVariable("WINDIR");
            if (!string.IsNullOrEmpty(windir))
                yield return Path.Combine(windir, "Fonts");
            yield return "/usr/share/fonts";
            yield return "/usr/local/share/fonts";
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            if (!string.IsNullOrEmpty(home))
            {
                yield return Path.Combine(home, ".fonts");
                yield return Path.Combine(home, ".local", "share", "fonts");
            }
        }

        private void AddFont(string path)
        {
            try
            {
                (string family, string style) = ReadNames(path);
                if (string.IsNullOrEmpty(family))
                    return;
                string s = (style ?? string.Empty).ToLowerInvariant();
                var face = new Face { Path = path, Bold = s.Contains("bold"), Italic = s.Contains("italic") || s.Contains("oblique") };
                if (!_families.TryGetValue(family, out List<Face> faces))
                    _families[family] = faces = new List<Face>();
                if (!faces.Any(f => f.Bold == face.Bold && f.Italic == face.Italic))
                    faces.Add(face);
            }
            catch (Exception)
            {
                // Not a font file this reader understands: left out.
            }
        }

        /// <summary>Family (name 1) and style (name 2) from the font's name table.</summary>
        private static (string Family, string Style) ReadNames(string path)
        {
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                reader.BaseStream.Position = 4;
                int tables = ReadUInt16(reader);
                reader.BaseStream.Position = 12;
                long nameOffset = -1;
                for (int i = 0; i < tables; i++)
                {
                    string tag = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    reader.ReadBytes(4);
                    long offset = ReadUInt32(reader);
                    reader.ReadBytes(4);
                    if (tag == "name")
                        nameOffset = offset;
                }
                if (nameOffset < 0)
                    return (null, null);
                reader.BaseStream.Position = nameOffset + 2;
                int count = ReadUInt16(reader);
                int stringOffset = ReadUInt16(reader);
                string family = null, style = null;
                bool familyIsWindows = false, styleIsWindows = false;
                for (int i = 0; i < count; i++)
                {
                    reader.BaseStream.Position = nameOffset + 6 + i * 12;
                    int platform = ReadUInt16(reader);
                    ReadUInt16(reader);
                    int language = ReadUInt16(reader);
                    int nameId = ReadUInt16(reader);
                    int length = ReadUInt16(reader);
                    int offset = ReadUInt16(reader);
                    if (nameId != 1 && nameId != 2)
                        continue;
                    bool windows = platform == 3 || platform == 0;
                    if (platform == 3 && language != 0x409)
                        continue;
                    reader.BaseStream.Position = nameOffset + stringOffset + offset;
                    byte[] bytes = reader.ReadBytes(length);
                    string value = windows ? Encoding.BigEndianUnicode.GetString(bytes) : Encoding.ASCII.GetString(bytes);
                    if (nameId == 1 && (family == null || (windows && !familyIsWindows)))
                    {
                        family = value;
                        familyIsWindows = windows;
                    }
                    else if (nameId == 2 && (style == null || (windows && !styleIsWindows)))
                    {
                        style = value;
                        styleIsWindows = windows;
                    }
                }
                return (family, style);
            }
        }

        private static int ReadUInt16(BinaryReader reader)
        {
            byte[] b = reader.ReadBytes(2);
            return (b[0] << 8) | b[1];
        }

        private static long ReadUInt32(BinaryReader reader)
        {
            byte[] b = reader.ReadBytes(4);
            return ((long)b[0] << 24) | ((long)b[1] << 16) | ((long)b[2] << 8) | b[3];
        }

        /// <summary>The first of the families that is installed, else the default family.</summary>
        public string Choose(IEnumerable<string> families) => families.FirstOrDefault(HasFamily) ?? DefaultFamily;

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string family = HasFamily(familyName) ? familyName : DefaultFamily;
            if (family == null)
                return null;
            List<Face> faces = _families[family];
            Face exact = faces.FirstOrDefault(f => f.Bold == isBold && f.Italic == isItalic);
            if (exact != null)
                return new FontResolverInfo(exact.Path);
            // The nearest face, with the missing weight or slant simulated.
            Face near = faces.FirstOrDefault(f => f.Bold == isBold && !f.Italic)
                ?? faces.FirstOrDefault(f => !f.Bold && f.Italic == isItalic)
                ?? faces.FirstOrDefault(f => !f.Bold && !f.Italic)
                ?? faces[0];
            return new FontResolverInfo(near.Path, isBold && !near.Bold, isItalic && !near.Italic);
        }

        public byte[] GetFont(string faceName)
        {
            lock (_data)
            {
                if (!_data.TryGetValue(faceName, out byte[] bytes))
                    _data[faceName] = bytes = File.ReadAllBytes(faceName);
                return bytes;
            }
        }
    }
}
