/*
 * Loads a text template that is split into named parts by comment markers and keeps each part's
 * text in a dictionary. Rendering copies one part and applies literal find-and-replace pairs to
 * the copy. The constructor passes Load(Stream) to ReportFiles.Read. PartParser then walks the
 * lines and collects the text between a START_PART line and the next END_PART line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal sealed class TemplateRenderer
{
    private const string StartPartMarker = "<!-- START_PART ";

    private const string EndPartMarker = "<!-- END_PART ";

    private const string MarkerEnd = "-->";

    private Dictionary<string, string> parts = new Dictionary<string, string>();

    public TemplateRenderer(string path)
    {
        Load(path);
    }

    public StringBuilder Render(StringBuilder target, string partName, IEnumerable<Tuple<string, string>> replacements)
    {
        Replacer replacer = new Replacer();
        // An unknown part name throws KeyNotFoundException. Working on a copy leaves the stored
        // part unchanged for later renders.
        replacer.builder = new StringBuilder(parts[partName]);
        if (replacements != null)
        {
            // Pairs are applied in sequence order to the same buffer, so a later pair can match
            // text that an earlier one inserted.
            SequenceHelper.ForEach(replacements, replacer.ApplyReplacement);
        }
        // The result is appended to target when one is given and is returned either way.
        target?.Append(replacer.builder);
        return replacer.builder;
    }

    private void Load(string path)
    {
        ReportFiles.Read(path, Load);
    }

    private void Load(Stream stream)
    {
        using (Fennetor.IO.StreamReader streamReader = new Fennetor.IO.StreamReader(stream, Encoding.UTF8))
        {
            PartParser parser = new PartParser();
            parser.owner = this;
            parser.partName = null;
            parser.content = new StringBuilder();
            SequenceHelper.ForEach(streamReader.ReadFullLines(), parser.ParseLine);
        }
    }

    private sealed class Replacer
    {
        public StringBuilder builder;

        internal void ApplyReplacement(Tuple<string, string> replacement)
        {
            builder.Replace(replacement.Item1, replacement.Item2);
        }
    }

    private sealed class PartParser
    {
        public string partName;

        public StringBuilder content;

        public TemplateRenderer owner;

        internal void ParseLine(string line)
        {
            // Tests the untrimmed line, so an indented marker counts as content. For example,
            // "<!-- START_PART header -->" is trimmed, stripped of prefix and suffix, and trimmed
            // again to give "header".
            if (line.StartsWith(StartPartMarker))
            {
                partName = FileNameSanitizer.RemoveSuffix(FileNameSanitizer.RemovePrefix(line.Trim(), StartPartMarker, StringComparison.InvariantCulture), MarkerEnd, StringComparison.InvariantCulture).Trim();
                content.Clear();
                return;
            }
            // Only the name from the last start line is used. The text after END_PART on this line
            // is never read.
            if (line.StartsWith(EndPartMarker))
            {
                // The content buffer is cleared at each start marker, so a part holds only its own
                // lines. A repeated name keeps the last one.
                owner.parts[partName] = content.ToString();
                return;
            }
            // Lines before the first start marker or between parts also land here. The next start
            // marker discards them.
            content.AppendLine(line);
        }
    }
}
