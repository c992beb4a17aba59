/*
 * Adds file-name extraction and plain string output to the relative path type.
 */
using System;
using System.IO;

namespace Fennetor.IO.ExplicitPath
{
    /// <summary>
    /// Represent path without root.
    /// For example, <code>SomeFolder/AnotherFolder/file.txt</code>
    /// </summary>
    public partial class RelativePath : BasePath
    {
        public string GetFileName(char delimiter)
        {
            // Example: "a/b/file.txt" with '/' gives "file.txt". A path without the delimiter, or
            // one that ends with it, throws ArgumentException instead.
            int index = Value.LastIndexOf(delimiter);
            if(index < 0)
                throw new ArgumentException($"Path {this} has not delimiter {delimiter}");
            if(index == Value.Length - 1)
                throw new ArgumentException($"Directory name cannot end with '{delimiter}'");
            return Value.Substring(index + 1);
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
