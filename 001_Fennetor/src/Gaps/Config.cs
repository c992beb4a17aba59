namespace Fennetor.Meta
{
    /// <summary>Names of the folders that browsers embedding another engine keep that engine's profile in.</summary>
    internal static class Config
    {
        /// <summary>The folder a browser keeps its Gecko (Firefox) engine's profile files in.</summary>
        internal const string DATA_PROFILE_FILES_FOLDER = "firefox";
    }
}
