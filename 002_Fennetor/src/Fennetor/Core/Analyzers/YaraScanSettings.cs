/*
 * Holds YARA rule file paths and an optional per-file size cap in megabytes, as protobuf fields 1
 * to 3 and with binary serialization.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ProtoBuf;

namespace Fennetor.Core.Analyzers
{
    [Serializable]
    [ProtoContract]
    public class YaraScanSettings
    {
        public const int DefaultMaxFileSizeMb = 200;
        
        [ProtoMember(1, Name = @"RuleFiles")]
        public List<string> RuleFiles { get; set; }
        [ProtoMember(2, Name = @"SizeLimitEnabled")]
        public bool SizeLimitEnabled { get; set; }
        [ProtoMember(3, Name = @"MaxFileSizeMB")]
        public int MaxFileSizeMB { get; set; }

        public YaraScanSettings()
        {
        }

        /// <summary>
        /// Default turns the cap on at 200 MB with no rules. The parameterless constructor instead
        /// leaves RuleFiles null, SizeLimitEnabled false and MaxFileSizeMB 0.
        /// </summary>
        public static YaraScanSettings Default()
        {
            return new YaraScanSettings()
                {
                    SizeLimitEnabled = true,
                    MaxFileSizeMB = DefaultMaxFileSizeMb,
                    RuleFiles = new List<string>(),
                };
        }
    }
}
