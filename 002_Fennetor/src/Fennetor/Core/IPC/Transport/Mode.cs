/*
 * Selects whether a pipe channel acts as the server or the client end.
 */
namespace Fennetor.Core.IPC.Transport
{
    public enum Mode { 
        Server = 1, 
        Client = 2
    }
}
