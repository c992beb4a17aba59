/*
 * Holds one data type entry. When serialized as XML it carries only the id and data-type
 * attributes. Every other public field is marked ignored, so code must set those fields after the
 * entry is created or deserialized.
 */
using System;
using System.Xml.Serialization;
using Fennetor.Core;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.CarverEngine;

[XmlRoot("DataTypeInfo")]
public class DataTypeInfo
{
	[XmlAttribute("id")]
	public int Id;

	[XmlAttribute("data-type")]
	public string DataType;

	[XmlIgnore]
	public string Path;

	[XmlIgnore]
	public string Extension;

	[XmlIgnore]
	public string Title;

	[XmlIgnore]
	public HistoryType HistoryType;

	[XmlIgnore]
	public DataProfileType DataProfileType;

	[XmlIgnore]
	public OperatingSystems OperatingSystem;

	[XmlIgnore]
	public AnalysisType AnalysisType;

	[XmlIgnore]
	public CarverType CarverType;

	[XmlIgnore]
	public bool IsEnabled;

	/// <summary>
	/// Starts as 65535 cast to the enum instead of its zero value, so an entry that never sets it
	/// does not hold the default enum value.
	/// </summary>
	[XmlIgnore]
	public BrowserType BrowserType = (BrowserType)65535;

	[XmlIgnore]
	public MessengerType MessengerType = (MessengerType)65535;

	[XmlIgnore]
	public bool IsHidden;

	/// <summary>
	/// XmlSerializer skips this field anyway because it is not public; the NonSerialized attribute
	/// affects only runtime serializers that honour it.
	/// </summary>
	[NonSerialized]
	internal string CachedValue;
}
