using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Windows event log record. Numeric header fields are nullable because some log formats do not
/// include them.
/// </summary>
public interface IEventLogEntry : IProfileItemKeyAbstraction
{
    /// <summary>
    /// Nullable event id, so a missing id is not read as zero.
    /// </summary>
    long? EventId { get; }
    ImportKind? EventCluster { get; }
    FilterMode? EventType { get; }
    int? EventCategory { get; }
    uint? EventQualifiers { get; }
    /// <summary>
    /// Non-nullable UTC time at which the event was written.
    /// </summary>
    DateTime WrittenTimeUtc { get; }
    string ComputerName { get; }
    string SourceName { get; }
    string UserSid { get; }
    string Channel { get; }
    /// <summary>
    /// Insertion strings of the event joined into one value; GetStringAt reads a single one by
    /// index.
    /// </summary>
    string Strings { get; }
    /// <summary>
    /// Zero-based index into the insertion strings. What happens when the index is out of range
    /// depends on the implementation.
    /// </summary>
    string GetStringAt(int index);
    /// <summary>
    /// Reads the insert at the index as an integer.
    /// </summary>
    int GetNumericInsert(int index);

    /// <summary>
    /// Rendered message text.
    /// </summary>
    string Text { get; }

    /// <summary>
    /// Sigma rule matched by this event, when there is one.
    /// </summary>
    string SigmaRule { get; }

    /// <summary> Имя процесса </summary>
    string ProcessName { get; }

    /// <summary> Задача </summary>
    string Task { get; }

    /// <summary> Имя задачи </summary>
    string TaskName { get; }

    /// <summary> Содержимое задачи </summary>
    string TaskContent { get; }

    /// <summary> Тип входа в систему пользователя </summary>
    long? LogonType { get; }

    /// <summary> Имя процесса входа в систему </summary>
    string LogonProcessName { get; }

    /// <summary> Имя службы </summary>
    string ServiceName { get; }

    /// <summary> Имя файла службы </summary>
    string ServiceFileName { get; }

    /// <summary> Новый процесс CommandLine </summary>
    string CommandLine { get; }

    /// <summary> Образ нового процесса </summary>
    string Image { get; }

    /// <summary> Путь к образу нового процесса </summary>
    string ImagePath { get; }

    /// <summary> Адрес источника запроса </summary>
    string IpAddress { get; }

    /// <summary> Порт источника запроса </summary>
    string IpPort { get; }

    /// <summary> Имя объекта </summary>
    string ObjectName { get; }

    /// <summary> Тип объекта </summary>
    string ObjectType { get; }

    /// <summary> Учетная запись, которая выполняет действие </summary>
    string SubjectUserName { get; }

    /// <summary> Учетная запись, для которой производился вход </summary>
    string TargetUserName { get; }

    /// <summary> Имя группы  </summary>
    string TargetName { get; }

    /// <summary> Приложение, которое имело доступ к службе. Сведения отсутствуют / пусты, если у приложения был неограниченный доступ </summary>
    string Application { get; }

    /// <summary> Имя рабочей станции входа в систему или RDP клиента </summary>
    string WorkstationName { get; }
}
