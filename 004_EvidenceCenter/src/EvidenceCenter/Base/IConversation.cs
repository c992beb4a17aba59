using System;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base.Entities;
using Fennetor.Core.DataModel;

namespace EvidenceCenter.Base;

/// <summary> A conversation between 2 people. </summary>
public interface IConversation : ITextContactConnectionWithDirection, CallRecord, ArtifactBase2, IAttachmentHolder, GeoFenceRecord, IEquatable<IConversation>
{
    /// <summary> Дата и время сообщения. </summary>
    DateTime LocalTime { get; }

    /// <summary> Ник отправителя. </summary>
    string FromNick { get; }

    /// <summary> To Nick. </summary>
    string ToNick { get; }


    /// <summary> Получить сводку. </summary>
    string GetSummary();

    /// <summary> Профиль пользователя, которому он написал. </summary>
    IContact Contact { get; }

    /// <summary> участники. </summary>
    string Participants { get; }

    /// <summary> Тип артефакта. </summary>
    ContentFormat ArtifactType { get; }

    /// <summary> Внутренний IP-адрес отправителя. </summary>
    string InternalFromIp { get; }

    /// <summary> Внешний IP-адрес отправителя. </summary>
    string ExternalFromIp { get; }

    /// <summary> Внутренний IP-адрес получателя. </summary>
    string InternalToIp { get; }

    /// <summary> Внешний IP-адрес получателя. </summary>
    string ExternalToIp { get; }

    /// <summary> Тип  мессенджера</summary>
    MessengerType MessengerType { get; }

    /// <summary> Происхождение этого разговора</summary>
    ArtifactFileMode OriginType { get; }

    /// <summary> Статус прочитанно / непрочитанно</summary>
    ParseMode ReadStatus { get; }

    /// <summary>Доставляется ли сообщение или нет</summary>
    FileRole DeliveryStatus { get; }
}
