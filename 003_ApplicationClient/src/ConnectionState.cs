/*
 * Three connection stages, declared in order from disconnected through connecting to connected.
 */
namespace EvidenceCenter.ApplicationClient;

public enum ConnectionState
{
	Disconnected,
	Connecting,
	Connected
}
