using System;

namespace EvidenceCenter.Base.Acquisition.Remote
{
	/// <summary>
	/// A remote client as it connected: where it runs and how it is reached.
	/// (OsPlatform, typed RemoteAgentOsType, is still to come with that enum.)
	/// </summary>
	public interface IConnectedClientInfo
	{
		string Path { get; }

		string MachineName { get; }

		string Domain { get; }

		Guid Guid { get; }

		string ClientIp { get; }

		string ClientPort { get; }

		string TempFolder { get; }
	}
}
