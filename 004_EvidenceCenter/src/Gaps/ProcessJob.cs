using System;
using System.Diagnostics;

namespace EvidenceCenter.Base;

/// <summary>
/// The Windows job object that the program's child servers (PostgreSQL, Elasticsearch) are placed in,
/// so that they end with the program. Windows only: it rests on <see cref="JobObject"/> (kernel32).
/// </summary>
public sealed class ProcessJob : IDisposable
{
    private readonly JobObject job = new JobObject();

    public bool AssignProcess(Process process) => job.AssignProcess(process.Handle);

    public void Dispose() => job.Dispose();
}
