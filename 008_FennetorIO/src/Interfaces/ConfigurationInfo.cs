namespace Fennetor.IO.Interfaces
{
    /// <summary>
    /// Contains configuration attributes
    /// </summary>
    public class ConfigurationInfo
    {
        /// <summary>
        /// Folder name for root directory to store license and user data
        /// </summary>
        public string AppDataRootDir{ get; set; }
        /// <summary>
        /// License filename
        /// </summary>
        public string LicenseFileName{ get; set; }
        /// <summary>
        /// Postgres folder name
        /// </summary>
        public string PostgresFolderName{ get; set; }
        /// <summary>
        /// Postgres folder path
        /// </summary>
        public string PostgresBinFolderName{ get; set; }
        /// <summary>
        /// Folder for sqlite libraries
        /// </summary>
        public string SqliteModelFolderName{ get; set; }
        /// <summary>
        /// Folder for postgres libraries
        /// </summary>
        public string PostgresModelFolderName{ get; set; }

        /// <summary>
        /// Container definition element name inside license file
        /// </summary>
        public string SignatureContainerDefElementName { get; set; }
    }
}
