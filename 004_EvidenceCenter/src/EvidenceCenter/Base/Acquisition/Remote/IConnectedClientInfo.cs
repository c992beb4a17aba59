using System;

namespace EvidenceCenter.Base.Acquisition.Remote
{
	/// <summary>
	/// A remote client as it connected: where it runs and how it is reached.
	/// </summary>
	public interface IConnectedClientInfo
	{
		string Path { get; }

		string MachineName { get; }

		string Domain { get; }

		Guid Guid { get; }

		string ClientIp { get; }

		string ClientPort { get; }

		RemoteAgentOsType OsPlatform { get; }

		string HardwareId { get; }

		/// <summary>
		/// Whether tracing is switched on for this client.
		/// </summary>
		bool IsTraceEnabled { get; }

		string TempFolder { get; }
	}
}
