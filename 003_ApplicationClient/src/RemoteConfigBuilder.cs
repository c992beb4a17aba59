/*
 * Builds the Akka.NET remoting configuration for a client endpoint by filling HOCON templates with
 * string.Format and parsing them. CreateConfig chooses SSL from the endpoint protocol and verbose
 * logging from the trace flag or logRemote, has GetConfig build the base block, then adds message
 * logging, actor debug and certificate blocks behind it as fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Akka.Configuration;
using Fennetor.Core.Logging;
using EvidenceCenter.ApplicationClient.Akka.Actors;

public static class RemoteConfigBuilder {
    private const string ErrorLevel = "error";

    /// <summary>
    /// Placeholders {0} to {9} follow GetConfig's argument order, and literal braces are doubled so
    /// string.Format emits single ones; any added brace must be doubled too.
    /// </summary>
    private const string ConfigTemplate =
        @"
            akka {{  
                actor.provider = remote
                remote {{
                    dot-netty.tcp {{
                        port = {0}
                        hostname = {1}
                        public-hostname = ""{2}""
                        public-port = {3}
                        enable-ssl = {4}
                        log-transport = true
                    }}
                }}
                loggers = [ ""{5}, {6}"" ]
                logfilepath = ""{7}""
                loglevel = {8}
                enable-log-trace = {9}
                log-config-on-start = on
                stdout-loglevel = off                
            }}";
    
    private const string RemoteLoggerTemplate =
        @"
      akka.remote {{
          log-sent-messages = on
          log-received-messages = on          
      }}";

    private const string VerboseLoggingTemplate =
        @"
      akka.actor.debug {{
            receive = off
            autoreceive = off
            lifecycle = off
            event-stream = off
            unhandled = off
      }}";

    private const string RemoteSslTemplate =
        @"akka.remote.dot-netty.tcp.ssl {{
                    suppress-validation = false
                    certificate {{
                        path = ""{0}""
                        password = ""{1}""
                    }}
              }}";

    public const string LoopbackAddress = "127.0.0.1";
    private const string SslEnabledRemotingTransportName = "akka.ssl.tcp";
    private const string LogLevelDebug = "debug";


    /// <summary>
    /// True only when the endpoint protocol equals akka.ssl.tcp, ignoring case.
    /// </summary>
    public static bool MatchesNode(ClientOption e) => TextUtils.EqualsIgnoreCase(SslEnabledRemotingTransportName, e.Protocol);

    public static string ValueOrEmpty(string hostname) {
        return TextUtils.EqualsIgnoreCase(LoopbackAddress, hostname) || string.IsNullOrEmpty(hostname) ? string.Empty : hostname;
    }

    /// <summary>
    /// bool.ToString yields "True", lowercased here to "true" for HOCON.
    /// </summary>
    public static string BoolToText(this bool value) => value.ToString().ToLowerInvariant();
    
    public static string IntToText(this int value) => TextUtils.ToInvariantString(value);

    public static string UShortToText(this ushort value) => TextUtils.ToInvariantString((int) value);
    
    /// <summary>
    /// Turns C:\logs\a.log into C:/logs/a.log, because the result lands in a quoted HOCON string
    /// where a backslash starts an escape; null gives empty.
    /// </summary>
    private static string GetLocalLogPath(string path) => string.IsNullOrEmpty(path) ? string.Empty : path.Replace('\\', '/');
    
    private static Config GetConfig(ClientOption endpoint, IBasicLogger loggerConfiguration, bool enableSsl, bool verboseLogging) {
        string logLevel = verboseLogging ? LogLevelDebug : "info";
        string userProvidedIpConfig = string.Format(ConfigTemplate, 
            endpoint.Port, 
            endpoint.Host,
            ValueOrEmpty(endpoint.PublicHost),
            endpoint.PublicPort, 
            enableSsl.BoolToText(),
            typeof(NetworkLoggerActor).FullName,
            typeof(NetworkLoggerActor).Assembly.GetName().Name,
            GetLocalLogPath(loggerConfiguration.LogFile),
            logLevel,
            verboseLogging.BoolToText());

        return ConfigurationFactory.ParseString(
            userProvidedIpConfig
        );
    }

    public static Config CreateConfig(ClientOption endpoint, IBasicLogger loggerConfiguration, bool logRemote = false) {
        bool sslEnabled = RemoteConfigBuilder.MatchesNode(endpoint);
        // Either source turns on debug loglevel and enable-log-trace.
        bool logMode = Fennetor.Core.Logging.TraceFlags.IsGeneralTraceEnabled | logRemote;
        Config clientConfig = GetConfig(endpoint, loggerConfiguration, sslEnabled, logMode);

        if (logRemote) {
            // WithFallback keeps every key already set and only adds missing ones, so these blocks
            // never override the base settings.
            clientConfig = clientConfig.WithFallback(
                RemoteLoggerTemplate
            ).WithFallback(VerboseLoggingTemplate);
        }

        if (sslEnabled) {
            // The certificate path is normalised like the log path; the password is inserted as
            // given.
            clientConfig = clientConfig.WithFallback(
                string.Format(RemoteSslTemplate, GetLocalLogPath(endpoint.SslFilePath), endpoint.Password)
            );
        }

        return clientConfig;
    }

    /// <summary>
    /// The DNS lookup runs on call, while the IPv4 filter and string conversion run lazily on
    /// enumeration.
    /// </summary>
    public static IEnumerable<string> GetLocalIPv4Addresses() => Dns.GetHostEntry(Dns.GetHostName())
        .AddressList
        .Where(p => p.AddressFamily == AddressFamily.InterNetwork)
        .Select(p => p.ToString());
}
