using System;
using ProtoBuf;

namespace Fennetor.Core.Analyzers
{
    /// <summary>
    /// The cross-case search settings that IAnalysisSettings hands on; the app persists them as a string.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class CrossCaseSettings
    {
    }
}
