/*
 * Notification item from an application, with tag, text, picture paths, launch argument, type name
 * and UTC date and expiry times.
 */
using System;

namespace EvidenceCenter.Base;

public interface INotificationArtifactBase : IProfileItemKeyAbstraction
{
    ConnectionState2 NotificationType { get; }
    string ApplicationName { get; }
    string Tag { get; }
    string Text { get; }
    string PathsToPictures { get; }
    DateTime DateUtc { get; }
    string LaunchArgument { get; }
    DateTime ExpireDateUtc { get; }
    string TypeName { get; }
}
