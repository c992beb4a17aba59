namespace EvidenceCenter.Base.Acquisition.Remote
{
	/// <summary>
	/// Operating system a remote agent runs on, stored as its number in the OsPlatform column.
	/// </summary>
	public enum RemoteAgentOsType
	{
	}
}
