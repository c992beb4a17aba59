/// <summary>
/// Where an Akka end listens and how it is reached: the settings RemoteClientOption holds and
/// RemoteConfigBuilder turns into configuration.
/// </summary>
public interface ClientOption
{
	bool IsConfigureAgentAutomatically { get; }

	string Protocol { get; }

	string System { get; }

	string Host { get; }

	string PublicHost { get; }

	int Port { get; }

	int PublicPort { get; }

	string SslFilePath { get; }

	string Password { get; }

	string ClientIpAddress { get; }

	ushort ClientIpPort { get; }

	string ClientPublicHost { get; }

	int ClientPublicPort { get; }
}
