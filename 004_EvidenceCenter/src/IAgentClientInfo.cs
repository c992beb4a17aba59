/*
 * Describes a connected remote agent: the machine, user and system it runs on, its status and
 * online state, and when it connected and was last seen, in UTC.
 */
using System;
using EvidenceCenter.Base.Acquisition.Remote;

public interface IAgentClientInfo : IConnectedClientInfo, IKeyAbstraction
{
	DateTime LastSeenUtc();
	EvidenceCenter.Base.TaskStatus Status();
	string ClientId();
	string MachineName2();
	string OperatingSystem();
	string UserName();
	string Edition();
	string AgentVersion { get; }
	bool IsOnline();
	DateTime ConnectedAtUtc();
}
