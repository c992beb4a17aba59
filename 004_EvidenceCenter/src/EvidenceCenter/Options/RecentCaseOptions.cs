using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EvidenceCenter.Options
{
    /// <summary>
    /// Persisted with XmlSerializer; XmlInclude lets DataSources hold DataSourceInfoOptions when
    /// serialized.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(DataSourceInfoOptions))]
    public sealed class RecentCaseOptions
    {
        int id;
        Guid guid;
        DbEngine dbEngine;
        string path;
        string displayName;
        string createdBy;
        DateTime creationTime;
        DateTime lastOpenedUtc;
        DateTime lastOpenedUtcV0;
        IHistoryRecord newCase;
        /// <summary>
        /// NonSerialized affects only binary serialization; XmlSerializer skips this field anyway
        /// because it is internal.
        /// </summary>
        [NonSerialized]
        internal string transientNote;

        /// <summary>
        /// Идентификатор
        /// </summary>
        public int Id
        {
            get => id;
            set => id = value;
        }

        /// <summary>
        /// Глобально-уникальный идентификатор
        /// </summary>
        public Guid Guid
        {
            get => guid;
            set => guid = value;
        }

        /// <summary>
        /// Движок
        /// </summary>
        public DbEngine DbEngine
        {
            get => dbEngine;
            set => dbEngine = value;
        }

        /// <summary>
        /// Путь к файлу/базе
        /// </summary>
        public string Path
        {
            get => path;
            set => path = value;
        }

        /// <summary>
        /// Отображаемое имя (необязат.)
        /// </summary>
        public string DisplayName
        {
            get => displayName;
            set => displayName = value;
        }

        /// <summary>
        /// Кто создал кейс (необязат.)
        /// </summary>
        public string CreatedBy
        {
            get => createdBy;
            set => createdBy = value;
        }

        /// <summary>
        /// Время создания кейса (необязат.)
        /// </summary>
        public DateTime CreationTime
        {
            get => creationTime;
            set => creationTime = value;
        }

        /// <summary>
        /// Последнее время открытия (UTC)
        /// </summary>
        public DateTime LastOpenedUtc
        {
            get => lastOpenedUtc;
            set => lastOpenedUtc = value;
        }
        /// <summary>
        /// Starts as an empty list so a new record or a file without this element never yields a
        /// null list, unless a null is assigned.
        /// </summary>
        List<DataSourceInfoOptions> dataSources = new List<DataSourceInfoOptions>();
        /// <summary>
        /// Источники данных
        /// </summary>
        public List<DataSourceInfoOptions> DataSources
        {
            get => dataSources;
            set => dataSources = value;
        }

        /// <summary>
        /// Устаревший
        /// </summary>
        [XmlElement("LastOpenedUTC")]
        public DateTime LastOpenedUtcV0
        {
            get => lastOpenedUtcV0;
            set => lastOpenedUtcV0 = value;
        }

        /// <summary>
        /// Признак, что этот экземпляр кейса создан и открыт впервые
        /// </summary>
        [XmlIgnore]
        public IHistoryRecord NewCase
        {
            get => newCase;
            set => newCase = value;
        }


        /// <summary>
        /// Корректность кейса
        /// </summary>
        [XmlIgnore]
        public bool IsValid
        {
            // Reaching a case depends on its engine: a Sqlite path must hold the cases database, a
            // PostgreSql path must name a running server. Any other engine counts as invalid.
            get
            {
                // A record with an empty Guid is rejected before any file or server check is made.
                if (Guid == Guid.Empty)
                    return false;

                switch (DbEngine)
                {
                    case DbEngine.Sqlite:
                        return DatabaseFileNames.CasesDatabaseExists(Path);
                    case DbEngine.PostgreSql:
                        return PostgresServer.IsServerRunning(Path);
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Проверка на равенсво двух экземпляров кейса
        /// </summary>
        /// <param name="other">Другой кейс для сравнения</param>
        public bool IsSameCase(RecentCaseOptions other)
        {
            // Two records are the same case when their paths match; Guid, engine and name are not
            // compared.
            if (other == null)
            {
                return false;
            }

            return TextUtil.AreEqual(Path, other.Path);
        }
    }
}
