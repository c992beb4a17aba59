using System;

/// <summary>
/// Plain record of an id and nine text slots with no validation; any value may be null.
/// The search server's start settings are kept in it: the case id, the temp, architecture, JVM,
/// Elasticsearch, index, resources and options folders, the HTTP port and the host.
/// </summary>
public class DocumentInfo
{
	private Guid id;

	private string value1;

	private string value2;

	private string value3;

	private string value4;

	private string value5;

	private string value6;

	private string value7;

	private string value8;

	private string value9;

	public Guid Id
	{
		get { return id; }
		set { id = value; }
	}

	public string Value1
	{
		get { return value1; }
		set { value1 = value; }
	}

	public string Value2
	{
		get { return value2; }
		set { value2 = value; }
	}

	public string Value3
	{
		get { return value3; }
		set { value3 = value; }
	}

	public string Value4
	{
		get { return value4; }
		set { value4 = value; }
	}

	public string Value5
	{
		get { return value5; }
		set { value5 = value; }
	}

	public string Value6
	{
		get { return value6; }
		set { value6 = value; }
	}

	public string Value7
	{
		get { return value7; }
		set { value7 = value; }
	}

	public string Value8
	{
		get { return value8; }
		set { value8 = value; }
	}

	public string Value9
	{
		get { return value9; }
		set { value9 = value; }
	}

	public void SetCaseGuid(Guid caseGuid) { Id = caseGuid; }

	public void SetTempFolder(string folder) { Value1 = folder; }

	public void SetArchitectureFolder(string folder) { Value2 = folder; }

	public void SetJvmFolder(string folder) { Value3 = folder; }

	public void SetElasticFolder(string folder) { Value4 = folder; }

	public void SetIndexFolder(string folder) { Value5 = folder; }

	public void SetResourcesFolder(string folder) { Value6 = folder; }

	public void SetOptionsFolder(string folder) { Value7 = folder; }

	public string ServerPort() { return Value8; }

	public void ServerPort(string port) { Value8 = port; }

	public string Host() { return Value9; }

	public void Host(string host) { Value9 = host; }

	/// <summary>The HTTP port the server is started on.</summary>
	public string EsHttpPort() { return ServerPort(); }

	/// <summary>The Java runtime the server runs on (JAVA_HOME; bin\java.exe under it).</summary>
	public string EsSetupDirectory() { return Value3; }

	/// <summary>The Elasticsearch distribution (ES_HOME; lib and config under it).</summary>
	public string EsHomeDirectory() { return Value4; }

	/// <summary>The distribution's config folder, copied into a new workspace.</summary>
	public string EsConfigDirectory() { return System.IO.Path.Combine(Value4, "config"); }

	/// <summary>The folder each start makes its own temp subfolder in.</summary>
	public string EsTempDirectory() { return Value1; }

	/// <summary>The case's index folder, which holds the server's workspace.</summary>
	public string UserFolder() { return Value5; }

	/// <summary>The server's log folder, in the case's index folder.</summary>
	public string EsLogsFolder() { return System.IO.Path.Combine(Value5, "logs"); }

	/// <summary>The Java runtime's log folder, beside the server's logs.</summary>
	public string EsJavaLogsFolder() { return System.IO.Path.Combine(Value5, "logs", "java"); }
}
