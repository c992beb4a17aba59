/*
 * Value type carrying a history type, an analyzer number and a dialog folder path, written to XML
 * and protobuf; the copy constructor copies all three fields.
 */
using System;
using System.Xml.Serialization;
using EvidenceCenter.Base.DataModel;
using ProtoBuf;

namespace EvidenceCenter.Base.DataModel.Options;

[ProtoContract]
[Serializable]
public struct AnalyzerType
{
    public AnalyzerType(AnalyzerType src)
    {
        HistoryType = src.HistoryType;
        AnalyzerId = src.AnalyzerId;
        AnalyzerDialogFolder = src.AnalyzerDialogFolder;
    }

    [XmlElement(Type = typeof(HistoryType))]
    [ProtoMember(1, Name = "HistoryType")]
    public HistoryType HistoryType;

    [ProtoMember(3, Name = "AnalyzerId")]
    public int AnalyzerId;

    /// <summary>
    /// Has no ProtoMember, so protobuf-net leaves it out of protobuf output.
    /// </summary>
    public string AnalyzerDialogFolder;
}
