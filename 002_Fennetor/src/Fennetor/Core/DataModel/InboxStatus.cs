/*
 * Serializable message states; All is 0 and the default, the others 1 to 6.
 */
using System;

namespace Fennetor.Core.DataModel
{
    [Serializable]
    public enum InboxStatus
    {
        All,
        Inbox,
        Sent,
        Draft,
        Outbox,
        Failed,
        Queued
    }
}
