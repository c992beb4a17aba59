using System;
using System.IO;
using System.Xml.Serialization;
using Base.ViewDataProvider.Options;
using EvidenceCenter.Base.UI.Options;

namespace Base.Ui.WPF
{
    /// <summary>
    /// Keeps option sets as XML files, one file per container name: application-wide ones in the
    /// Options folder under the application data root, case-level ones in the open case's settings
    /// folder.
    /// </summary>
    public class OptionsSaver : IOptionsSaver
    {
        /// <summary>
        /// Reads an application-wide set. Null when nothing was stored under that name, or when the
        /// stored set fails its version check, so the caller falls back to defaults.
        /// </summary>
        public BaseOptions LoadOptions(string containerName, Type optionsType)
        {
            return Load(containerName, optionsType, false);
        }

        /// <summary>
        /// The container name is the options type's own name.
        /// </summary>
        public T LoadOptions<T>(bool caseLevelOptions) where T : BaseOptions
        {
            return LoadOptions<T>(typeof(T).Name, caseLevelOptions);
        }

        public T LoadOptions<T>(string storageName, bool caseLevelOptions = false) where T : BaseOptions
        {
            return (T)Load(storageName, typeof(T), caseLevelOptions);
        }

        /// <summary>
        /// The container name is the stored set's own type name.
        /// </summary>
        public void StoreContainerOptions(BaseOptions options, bool caseLevelOptions = false)
        {
            StoreContainerOptions(options, options.GetType().Name, caseLevelOptions);
        }

        /// <summary>
        /// Stamps the latest version on the set, then replaces whatever was stored under the name.
        /// </summary>
        public void StoreContainerOptions(BaseOptions options, string containerName, bool caseLevelOptions = false)
        {
            options.OnBeforeSave();
            string file = GetOptionsFile(containerName, caseLevelOptions);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (FileStream stream = File.Create(file))
            {
                new XmlSerializer(options.GetType()).Serialize(stream, options);
            }
        }

        public string GetDockPanelOptionsFile(string fileName, bool createOptionsFolderIfMissing)
        {
            string folder = GetOptionsFolder(false);
            if (createOptionsFolderIfMissing)
            {
                Directory.CreateDirectory(folder);
            }
            return Path.Combine(folder, fileName);
        }

        public void DeleteOptions(string containerName, bool caseLevelOptions = false)
        {
            string file = GetOptionsFile(containerName, caseLevelOptions);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        private BaseOptions Load(string containerName, Type optionsType, bool caseLevelOptions)
        {
            string file = GetOptionsFile(containerName, caseLevelOptions);
            if (!File.Exists(file))
            {
                return null;
            }

            BaseOptions options;
            using (FileStream stream = File.OpenRead(file))
            {
                options = (BaseOptions)new XmlSerializer(optionsType).Deserialize(stream);
            }
            return options.Validate() ? options : null;
        }

        private static string GetOptionsFile(string containerName, bool caseLevelOptions)
        {
            return Path.Combine(GetOptionsFolder(caseLevelOptions), AppPaths.GetSafeFileName(containerName));
        }

        private static string GetOptionsFolder(bool caseLevelOptions)
        {
            return caseLevelOptions
                ? AppServices.SettingsPath
                : Path.Combine(AppPaths.GetAppDataRoot(), AppPaths.OptionsFolderName);
        }
    }
}
