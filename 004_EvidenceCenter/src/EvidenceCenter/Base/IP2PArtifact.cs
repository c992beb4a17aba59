/*
 * Peer-to-peer item with title, creator, tracker, hash, file list, links and sent state; Size is
 * unsigned, so it cannot be negative.
 */
using System;

namespace EvidenceCenter.Base;

public interface IP2PArtifact : IProfileItemKeyAbstraction
{
    string Title { get; }
    DateTime? CreateTime { get; }
    DateTime? LastModifierTime { get; }
    string CreateBy { get; }
    string Tracker { get; }
    string Hash { get; }
    string Type { get; }
    int FilesCount { get; }
    string Files { get; }
    ulong Size { get; }
    string Links { get; }
    IsSentType IsSent { get; }
}
