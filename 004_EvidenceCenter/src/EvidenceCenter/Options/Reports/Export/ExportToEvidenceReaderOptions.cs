using EvidenceCenter.Base.UI.Options;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EvidenceCenter.Options.Reports.Export
{
    /// <summary>
    /// Saved under OptionsName; only CopyReader, SaveMediaFiles, SelectedPath and base window state
    /// go to XML.
    /// </summary>
    [Serializable]
    public sealed class ExportToEvidenceReaderOptions : BaseWindowOptions
    {
        [NonSerialized]
        internal string transientMessage;

        public const string OptionsName = nameof(ExportToEvidenceReaderOptions);

        bool copyReader;
        bool saveMediaFiles;
        string selectedPath;
        /// <summary>
        /// PostgreSql is the default engine until the caller sets the case's engine, since this
        /// value is never loaded from the file.
        /// </summary>
        DbEngine dbEngine = DbEngine.PostgreSql;
        bool allProfilesSelected;
        IReadOnlyCollection<int> profileIds;

        /// <summary>
        /// Копировать программу в папку
        /// </summary>
        public bool CopyReader
        {
            get => copyReader;
            set => copyReader = value;
        }

        /// <summary>
        /// Сохранять медиа-файлы в дополнительную папку export
        /// </summary>
        public bool SaveMediaFiles
        {
            get => saveMediaFiles;
            set => saveMediaFiles = value;
        }

        /// <summary>
        /// Путь к файлу экспорта
        /// </summary>
        public string SelectedPath
        {
            get => selectedPath;
            set => selectedPath = value;
        }

        /// <summary>
        /// Движок базы данных кейса
        /// </summary>
        [XmlIgnore]
        public DbEngine DbEngine
        {
            get => dbEngine;
            set => dbEngine = value;
        }

        /// <summary>
        /// Экспортировать все профили
        /// </summary>
        [XmlIgnore]
        public bool AllProfilesSelected
        {
            get => allProfilesSelected;
            set => allProfilesSelected = value;
        }

        /// <summary>
        /// Идентификаторы отображаемых профилей в случае выбора опции <see cref="AllProfilesSelected"/>
        /// </summary>
        [XmlIgnore]
        public IReadOnlyCollection<int> ProfileIds
        {
            get => profileIds;
            set => profileIds = value;
        }
        /// <summary>
        /// Serializers need a parameterless constructor; it skips default initialization by passing
        /// false.
        /// </summary>
        public ExportToEvidenceReaderOptions() : this(false)
        {
        }

        public ExportToEvidenceReaderOptions(bool initDefaults) : base(initDefaults)
        {

        }
    }
}
