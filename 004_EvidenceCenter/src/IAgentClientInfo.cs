using System;
using EvidenceCenter.Base.Acquisition.Remote;

/// <summary>
/// Connected agent client with its identity, status and connection times.
/// </summary>
public interface IAgentClientInfo : IConnectedClientInfo, IKeyAbstraction
{
	DateTime LastSeenUtc { get; }
	EvidenceCenter.Base.TaskStatus Status { get; }
	string ClientId { get; }
	string MachineName2 { get; }
	string OperatingSystem { get; }
	string UserName { get; }
	string Edition { get; }
	string AgentVersion { get; }
	bool IsOnline { get; }
	DateTime ConnectedAtUtc { get; }
	string HardwareId { get; }
	/// <summary>
	/// Whether tracing is switched on for this client.
	/// </summary>
	bool IsTraceEnabled { get; }
}
