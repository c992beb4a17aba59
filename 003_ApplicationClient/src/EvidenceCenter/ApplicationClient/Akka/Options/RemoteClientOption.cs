/*
 * Holds the connection settings of a remote Akka client as a JSON-serializable option object and
 * turns them into an Akka Address. The properties are plain wrappers around their fields. The copy
 * constructor and Clone copy every setting from a ClientOption. Equality and hashing use only
 * eight values: protocol, system, both hosts, both ports, certificate path and password. Address
 * uses the public host and port in place of the bound ones when they are set.
 */
using System;
using Akka.Actor;
using Newtonsoft.Json;

namespace EvidenceCenter.ApplicationClient.Akka.Options
{
    /// <summary>
    /// With opt-in serialization, only members marked JsonProperty are written and read, so the
    /// computed Address and the cache field stay out of the JSON.
    /// </summary>
    [JsonObject( MemberSerialization.OptIn )]
    public class RemoteClientOption : ClientOption, IEquatable<ClientOption>
    {
        
        public const string ZeroIpAddress = "0.0.0.0";
        /// <summary>
        /// ZeroPort marks an unset public port; Address falls back to Port when PublicPort equals
        /// it.
        /// </summary>
        public const int ZeroPort = 0;

        /// <summary>
        /// Scheme strings for Akka remote addresses, with and without TLS, usable as values of
        /// Protocol.
        /// </summary>
        public const string SslProtocolMarker = "akka.ssl.tcp";
        public const string HttpProtocolMarker = "akka.tcp";
        
        
        private string protocol;
        private string system;
        private string host;
        private string publicHost;
        private int port;
        private int publicPort;
        private string sslFilePath;
        private string password;
        private string clientIpAddress;
        private ushort clientIpPort;
        private string clientPublicHost;
        private int clientPublicPort;
        
        /// <summary>
        /// Protocol tcp or ssl-tcp
        /// </summary>
        [JsonProperty]
        public string Protocol
        {
            get => protocol;
            set => protocol = value;
        }
        /// <summary>
        /// Actor system
        /// </summary>
        [JsonProperty]
        public string System
        {
            get => system;
            set => system = value;
        }
        /// <summary>
        /// Host name
        /// </summary>
        [JsonProperty]
        public string Host
        {
            get => host;
            set => host = value;
        }
        [JsonProperty]
        public string PublicHost
        {
            get => publicHost;
            set => publicHost = value;
        }
        [JsonProperty]
        public int Port
        {
            get => port;
            set => port = value;
        }
        [JsonProperty]
        public int PublicPort
        {
            get => publicPort;
            set => publicPort = value;
        }
        [JsonProperty]
        public string SslFilePath
        {
            get => sslFilePath;
            set => sslFilePath = value;
        }
        [JsonProperty]
        public string Password
        {
            get => password;
            set => password = value;
        }
        
        [JsonProperty]
        public string ClientIpAddress
        {
            get => clientIpAddress;
            set => clientIpAddress = value;
        }
        
        [JsonProperty]
        public ushort ClientIpPort
        {
            get => clientIpPort;
            set => clientIpPort = value;
        }
        
        [JsonProperty]
        public string ClientPublicHost
        {
            get => clientPublicHost;
            set => clientPublicHost = value;
        }
        
        [JsonProperty]
        public int ClientPublicPort
        {
            get => clientPublicPort;
            set => clientPublicPort = value;
        }

        
        /// <summary>
        /// Defaults to true, so a deserialized option keeps true when the JSON omits this member,
        /// because Newtonsoft only sets members present in the input.
        /// </summary>
        private bool isConfigureAgentAutomatically = true;
        [JsonProperty]
        public bool IsConfigureAgentAutomatically
        {
            get => isConfigureAgentAutomatically;
            set => isConfigureAgentAutomatically = value;
        }
        
        [NonSerialized]
        internal string serializationCache = null;


        /// <summary>
        /// Example: Host "node-a", Port 8081, empty PublicHost and PublicPort 0 give node-a:8081,
        /// while PublicHost "edge" with PublicPort 9000 gives edge:9000. Host and port are chosen
        /// independently, so a public host can pair with the bound port. Each read builds a new
        /// Address.
        /// </summary>
        public Address Address => new Address(Protocol,
                System,
                string.IsNullOrEmpty(this.PublicHost) ? Host : this.PublicHost,
                PublicPort != ZeroPort ? PublicPort : Port
            );
        
        /// <summary>
        /// Parameterless constructor used by JSON deserialization; fields keep their defaults until
        /// the serializer sets them.
        /// </summary>
        [JsonConstructor]
        public RemoteClientOption() { }

        /// <summary>
        /// Copies all twelve connection settings and the auto-configure flag from other; other must
        /// not be null, since its members are read without a check.
        /// </summary>
        public RemoteClientOption(ClientOption other)
        {
            this.IsConfigureAgentAutomatically = other.IsConfigureAgentAutomatically;
            Protocol = other.Protocol;
            System = other.System;
            Host = other.Host;
            PublicHost = other.PublicHost;
            Port = other.Port;
            PublicPort = other.PublicPort;
            SslFilePath = other.SslFilePath;
            Password = other.Password;
            ClientIpAddress = other.ClientIpAddress;
            ClientIpPort = other.ClientIpPort;
            ClientPublicHost = other.ClientPublicHost;
            ClientPublicPort = other.ClientPublicPort;
        }

        /// <summary>
        /// The cast selects the copy constructor. The copy shares the string instances, which are
        /// immutable, so setting a property on one object leaves the other unchanged.
        /// </summary>
        public RemoteClientOption Clone()
        {
            return new RemoteClientOption( (ClientOption)this );
        }
        
        /// <summary>
        /// Client-side fields and IsConfigureAgentAutomatically take no part here, so two options
        /// that differ only there are equal. Strings compare ordinally, and two nulls count as
        /// equal.
        /// </summary>
        public bool Equals(ClientOption other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(Protocol, other.Protocol) && string.Equals(System, other.System) && string.Equals(Host, other.Host) && string.Equals(PublicHost, other.PublicHost) && Port == other.Port && PublicPort == other.PublicPort && string.Equals(SslFilePath, other.SslFilePath) && string.Equals(Password, other.Password);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so an object of any other type, including a
            // derived one, never matches through this overload.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((ClientOption)(RemoteClientOption) obj);
        }

        public override int GetHashCode()
        {
            // Folds the same eight values Equals compares, so equal objects get equal hashes. Null
            // strings contribute 0, and unchecked lets the multiplication by 397 wrap on overflow
            // instead of throwing.
            unchecked
            {
                var hashCode = (Protocol != null ? Protocol.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (System != null ? System.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Host != null ? Host.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PublicHost != null ? PublicHost.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Port;
                hashCode = (hashCode * 397) ^ PublicPort;
                hashCode = (hashCode * 397) ^ (SslFilePath != null ? SslFilePath.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Password != null ? Password.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
