using System;

/// <summary>
/// Plain record of an id and nine text slots with no validation; any value may be null.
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
}
