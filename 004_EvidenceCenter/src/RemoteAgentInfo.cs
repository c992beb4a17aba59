/// <summary>
/// Builds names from decoded strings: ServiceLabel joins the environment's bitness suffix, a
/// decoded segment and ExecutableName's result.
/// </summary>
public static class RemoteAgentInfo
{
	private const string AgentExecutable = "Fennetor.RemoteAcquisition.Agent.exe";

	public static string ExecutableName()
	{
		int num = 9;

		return ProfileHolder.DecodeString("cbf", num);
	}

	public static string ServiceLabel()
	{
		int num = 3;

		return EvidenceCenter.Base.EnvironmentInfo.GetBitnessSuffix() + ProfileHolder.DecodeString("cbf", num) + ExecutableName();
	}
}
