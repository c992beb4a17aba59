/*
 * Builds an entry from a one-byte label code at Offset+3 and a GUID at Offset+4, naming it from a
 * GUID lookup and appending a transformed separator and the label when the lookup fails.
 */
using System;

[Serializable]
internal class GuidNameEntry : RecordEntry
{
    private const int LabelIndex = 3;
    private const int GuidIndex = 4;

    private string _label;

    public string Label
    {
        get { return _label; }
        private set { _label = value; }
    }

    private static string ReadLabel(byte[] value, int offset)
    {
        // An offset past the buffer end yields an empty label instead of an index exception.
        if (offset >= value.Length)
            return string.Empty;

        // Only the listed code bytes produce a label; any other byte gives an empty string.
        switch (value[offset])
        {
            case 0:
                return ProfileHelper.TransformText("", 5);
            case 66:
                return ProfileHelper.TransformText("", 5);
            case 68:
                return ProfileHelper.TransformText("", 5);
            case 72:
                return ProfileHelper.TransformText("", 5);
            case 80:
                return ProfileHelper.TransformText("", 5);
            case 88:
                return ProfileHelper.TransformText("", 5);
            case 96:
                return ProfileHelper.TransformText("", 5);
            case 104:
                return ProfileHelper.TransformText("", 5);
            case 112:
                return ProfileHelper.TransformText("", 5);
            case 128:
                return ProfileHelper.TransformText("", 5);
            default:
                return string.Empty;
        }
    }

    public GuidNameEntry(byte[] value, int offset)
        : base(value, offset)
    {
        Label = ReadLabel(value, this.Offset + LabelIndex);

        Guid guid;
        TryReadGuid(value, this.Offset + GuidIndex, out guid);

        Guid = guid;

        string name;

        // When TryGetGuidName fails, the out value it left is kept and extended with the separator
        // and Label.
        if (!TryGetGuidName(guid, out name))
            name = name + ProfileHelper.TransformText("", 16) + Label;

        Name = name;
    }
}
