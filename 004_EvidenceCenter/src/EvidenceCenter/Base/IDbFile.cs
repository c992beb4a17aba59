using System;
using System.Collections.Generic;
using Fennetor.Core.DataModel;
using Fennetor.IO;
using Fennetor.IO.Hash;

namespace EvidenceCenter.Base;

/// <summary>
/// File stored in the case database, together with the volume, hash and the parent artifact it came
/// from.
/// </summary>
public interface IDbFile : IProfileItemKeyAbstraction
{
    /// <summary> Диск для доступа к файлу с содержимым </summary>
    IVolume Disk { get; }

    /// <summary> Путь к файлу, который отображается пользователю. </summary>
    string GuiFriendlyFilePath { get; }

    /// <summary> File and Disk access information. </summary>
    FileInfo FileInfo { get; }

    /// <summary> Хэш-код файла. </summary>
    FileHashInfo HashInfo { get; }

    /// <summary> DB file type. </summary>
    ArtifactCategory DbFileType { get; }

    /// <summary> Identifier of the parent item this artifact has been extracted from. </summary>
    int ParentId { get; }

    /// <summary>
    /// Where the file came from.
    /// </summary>
    ArtifactFileMode ArtifactFileMode { get; }

    /// <summary> Размер файла </summary>
    long FileSizeInBytes { get; }

    /// <summary> FileName </summary>
    string FileName { get; }

    /// <summary> Смещение файла </summary>
    long Offset { get; }

    /// <summary> Длина файла </summary>
    long Length { get; }

    /// <summary> Тип файла, такие как выполняемые, DLL, и т.д. </summary>
    string FileType { get; }

    /// <summary> Дата создания файла в UTC. </summary>
    DateTime FileCreationTime { get; }

    /// <summary> Дата модификации файла в UTC. </summary>
    DateTime FileModificationTime { get; }

    /// <summary> Дата доступа файла в UTC. </summary>
    DateTime FileAccessTime { get; }

    /// <summary> Распознанный текст </summary>
    string RecognizedText { get; set; }

    /// <summary> Количество страниц </summary>
    int PageCount { get; }

    /// <summary> Текст для предварительного просмотра. </summary>
    string TextPreview { get; }
    
    /// <summary> Весь текст файла. </summary>
    string AllText { get; set; }

    /// <summary> Становится false, если файл удален или еще не сохранен в базе данных дела. </summary>
    bool IsSavedToDb { get; }

    /// <summary>
    /// Raw int status, separate from the typed DocumentStatus.
    /// </summary>
    int Status { get; }

    /// <summary>
    /// Typed sync state of the document.
    /// </summary>
    SyncState DocumentStatus { get; }
    /// <summary>
    /// Extra streams or metadata entries attached to the file.
    /// </summary>
    IEnumerable<IArtifactMeta> GetStreams();

    /// <summary> MIME-тип данных файла </summary>
    string MimeType { get; }

    /// <summary>
    /// Inline file content. Large files are referenced through CaseDataId and CaseDataLength
    /// instead.
    /// </summary>
    byte[] Data { get; }

    /// <summary> Идентификатор письма </summary>
    int MailId { get; }

    /// <summary> Идентификатор беседы </summary>
    int ConversationId { get; }

    /// <summary> Идентификатор контакта </summary>
    int ContactId { get; }

    /// <summary> Идентификатор заметки </summary>
    int NoteEntryId { get; }

    /// <summary> The identifier of the SMS entry. </summary>
    int SmsEntryId { get; }

    /// <summary> The identifier of the entry in the table voicemail entry. </summary>
    int VoiceMailEntryId { get; }

    /// <summary> Родительский элемент </summary>
    IKeyAbstraction Parent { get; }

    /// <summary> Файлы с одинаковыми хэшами </summary>
    IEnumerable<IDbFile> DuplicateFiles { get; }

    /// <summary> Есть ли дубликаты </summary>
    bool HasDuplicateFiles { get; }

    /// <summary> Идентификатор данных дела для больших файлов </summary>
    long CaseDataId { get; set; }

    /// <summary> Длина данных дела для больших файлов </summary>
    long CaseDataLength { get; }
}
