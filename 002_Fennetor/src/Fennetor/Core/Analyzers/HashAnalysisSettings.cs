using System;
using ProtoBuf;

namespace Fennetor.Core.Analyzers
{
    /// <summary>
    /// The hash-set analysis settings that IAnalysisSettings hands on; the app persists them as a string.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class HashAnalysisSettings
    {
    }
}
