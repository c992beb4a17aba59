namespace Fennetor.IO.ExplicitPath
{
    /// <summary>
    /// The path helpers in their extension form, as the callers write them.
    /// </summary>
    public static class StringPathExtensions
    {
        public static string NormalizeAlternatePath(this string path) => BasePath.NormalizeAlternatePath(path);

        public static string GetFilePathWithoutVolumePrefix(this string fullPath) => Path.GetFilePathWithoutVolumePrefix(fullPath);

        public static bool IsPathVirtual(this string path) => Driver.Interface.Utils.IsPathVirtual(path);
    }
}
