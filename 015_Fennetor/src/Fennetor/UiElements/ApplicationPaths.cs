namespace Fennetor.UiElements
{
    /// <summary>
    /// Resolves paths given relative to the application folder.
    /// </summary>
    public static class ApplicationPaths
    {
        /// <summary>
        /// Combines the relative path with the application folder.
        /// </summary>
        public static string GetAbsolutePath(string relativePath)
        {
            return Fennetor.IO.Path.Combine(Fennetor.IO.Path.ApplicationFolder, relativePath);
        }
    }
}
