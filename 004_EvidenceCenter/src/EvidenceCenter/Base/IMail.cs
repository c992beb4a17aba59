using System;
using System.Text;
using Fennetor.Core.DataModel;
using EvidenceCenter.Base.Entities;

namespace EvidenceCenter.Base;

/// <summary> Электронная почта. </summary>
public interface IMail : IMailClientProvider, ArtifactBase2, IAttachmentHolder, IContactConnection, CallRecord, IMailTextSource
{
    /// <summary> the folder this mail belongs to. </summary>
    IMailFolder MailFolder { get; }

    /// <summary> The Id of the folder this mail belongs to. </summary>
    int MailFolderId { get; }

    /// <summary>
    /// Mail artifact. Priority and sizes are non-nullable, so zero also means a value that was not
    /// recovered.
    /// </summary>
    ImportanceLevel ImportanceLevel { get; }

    /// <summary>
    /// Whether a read receipt was requested.
    /// </summary>
    bool ReadReceipt { get; }

    /// <summary> Тема сообщения </summary>
    string Subject { get; }

    /// <summary>
    /// Date the sender reported. Nullable, and separate from the UTC and local pair below.
    /// </summary>
    DateTime? SenderDate { get; }

    /// <summary> Адрес отправителя Outlook.
    /// <para>Этот атрибут заполняется для писем Outlook.</para></summary>
    string OutlookSenderAddress { get; }

    /// <summary> Имя получателя Outlook.
    /// <p>Это свойство имеет ту же структуру, что и свойство <see cref="OutlookSenderAddress"/>.</p> </summary>
    String OutlookRecipientName { get; }

    /// <summary> Mail Sender. </summary>
    string Sender { get; }

    /// <summary> Тема </summary>
    string Topic { get; }

    /// <summary> Получатель </summary>
    string Receiver { get; }

    /// <summary> MIME-заголовок письма. </summary>
    string EMailHeader { get; }

    /// <summary> Скрытую копию адреса. </summary>
    string BccAddress { get; }

    /// <summary> Копию адрес. </summary>
    string CcAddress { get; }

    /// <summary> Напрямую к адресу. </summary>
    string SendToAddress { get; }

    /// <summary> Сообщение отправлено время в UTC. </summary>
    DateTime? UtcDateTime { get; }

    /// <summary> Сообщение отправлено при местном времени. </summary>
    DateTime? LocalDateTime { get; }

    /// <summary> Размер сообщения. </summary>
    int MessageSize { get; }

    /// <summary> Размер вложений. </summary>
    long AttachmentSize { get; }

    /// <summary> Обратный путь. </summary>
    string ReturnPath { get; }

    /// <summary> Кодировка основного текста сообщения. </summary>
    Encoding MainBodyEncoding { get; }

    /// <summary> Приоритет сообщения </summary>
    int Priority { get; }
    /// <summary> Является ли это электронное письмо из одноразового адреса. </summary>
    ScanFlags DisposableEmail { get; }
}
