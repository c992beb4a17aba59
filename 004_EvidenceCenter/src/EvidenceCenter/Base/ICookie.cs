using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Browser cookie. Expire and modify times come as UTC and local pairs, and both are nullable.
/// </summary>
public interface ICookie : IBrowserArtifact
{
    /// <summary> Хост. </summary>
    string Host { get; }

    /// <summary> Cookies Report:  Дата окончания в UTC. </summary>
    DateTime? ExpireDateUtc { get; }

    /// <summary> Cookies Report: Время изменения в UTC. </summary>
    DateTime? ModifiedDateUtc { get; }

    /// <summary> Cookies Report:  Дата окончания в местном времени.</summary>
    DateTime? ExpireDateLocal { get; }

    /// <summary> Cookies Report: Время изменения в местном времени.</summary>
    DateTime? ModifiedDateLocal { get; }

    /// <summary> Cookies Report: Защищено ли cookie https </summary>
    string Secure { get; }

    /// <summary> Cookies Report: Ключ файла cookies </summary>
    string CookieKey { get; }

    /// <summary> Cookies Report: Значение в файле cookies </summary>
    string Value { get; }

    /// <summary> Cookies Report:  Дата создания в UTC. </summary>
    DateTime? CreationDateUtc { get; }

    /// <summary> Cookies Report:  Дата последнего доступа в UTC. </summary>
    DateTime? LastVisitDateUtc { get; }

    /// <summary> Cookies   Report:  Количество обращений.</summary>
    long AccessCount { get; }

    /// <summary> Cookies Report: Имя пользователя </summary>
    string UserName { get; }

    /// <summary> Cookies Report: Файл cookies </summary>
    string FileName { get; }

    /// <summary> Cookies Report: Размер </summary>
    long FileSize { get; }
}
