/*
 * Holds the Sigma rule file list as protobuf field 1; Default() starts it empty, while the
 * parameterless constructor leaves it null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ProtoBuf;

namespace Fennetor.Core.Analyzers
{
    [Serializable]
    [ProtoContract]
    public class SigmaSettings
    {
        [ProtoMember(1, Name = @"RuleFiles")]
        public List<string> RuleFiles { get; set; }

        public SigmaSettings()
        {
        }
        public static SigmaSettings Default()
        {
            return new SigmaSettings() { RuleFiles = new List<string>() };
        }
    }
}
