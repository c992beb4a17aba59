using System.Text;

namespace Fennetor.Extensions
{
    /// <summary>
    /// Builds "label: value" lines, as in tool tips that list a disk's properties.
    /// </summary>
    public static class StringBuilderExtensions
    {
        public static StringBuilder AppendLine(this StringBuilder builder, string value, string label)
        {
            return builder.Append(label).Append(": ").AppendLine(value);
        }
    }
}
