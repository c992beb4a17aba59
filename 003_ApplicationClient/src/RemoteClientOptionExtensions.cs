namespace EvidenceCenter.ApplicationClient.Akka.Options
{
	public static class RemoteClientOptionExtensions
	{
		/// <summary>
		/// The name the option's actor system is created under: its System, which the peer puts
		/// into the address it connects to.
		/// </summary>
		public static string ToActorSystemName(this RemoteClientOption option)
		{
			return option.System;
		}
	}
}
