/*
 * UserRole holds one row of the UserRole table: a name, an Id and five boolean permission flags.
 * GetFieldsToLoad adds an aliased Id column to the stored column names, and InitializeByReader
 * reads those same aliases back, setting each value through its setter. The flags are read back
 * through accessor methods named differently from their columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

public class UserRole : IDbRecord, IRecordInitializer<UserRole>, IFileItem {
	/// <summary>
	/// Table-qualified key column, giving "UserRole.Id".
	/// </summary>
	public string IdNameQualified => TableName + ".Id";

	/// <summary>
	/// Aliasing the qualified Id back to "Id" lets InitializeByReader look it up by that plain
	/// name; the result has seven names, the Id first and then the six stored columns in order.
	/// </summary>
	public IList<string> GetFieldsToLoad( DbEngine dbEngine ) => new[] {
		TableName + ".Id as Id"
	}.Concat( fieldsToStore ).ToArray();

	public IList<string> GetFieldsToStore( DbEngine dbEngine ) {
		return fieldsToStore;
	}

	private static readonly string[] fieldsToStore = {
		"Name",
		"CanRead",
		"CanWrite",
		"CanAdmin",
		"CanBookmark",
		"CanReport"
	};

	private bool canRead;

	private bool canWrite;

	private bool canAdmin;

	private bool canBookmark;

	private bool canReport;

	private string name;

	/// <summary>
	/// Each accessor below returns one column's flag: IsOpen gives CanRead, IsClosed CanWrite,
	/// IsReadOnly CanAdmin, IsDeleted CanBookmark and IsHidden CanReport.
	/// </summary>
	public bool IsOpen() {
		return canRead;
	}

	public void set_CanRead( bool value ) {
		canRead = value;
	}

	public bool IsClosed() {
		return canWrite;
	}

	public void set_CanWrite( bool value ) {
		canWrite = value;
	}

	public bool IsReadOnly() {
		return canAdmin;
	}

	public void set_CanAdmin( bool value ) {
		canAdmin = value;
	}

	public bool IsDeleted() {
		return canBookmark;
	}

	public void set_CanBookmark( bool value ) {
		canBookmark = value;
	}

	public bool IsHidden() {
		return canReport;
	}

	public void set_CanReport( bool value ) {
		canReport = value;
	}

	public void Merge( IFileItem other ) {
	}

	public int Id { get; set; }

	public string Name() {
		return name;
	}

	public void set_Name( string value ) {
		name = value;
	}

	public string TableName => @"UserRole";

	public string SliceCriterion => sliceCriterion;

	public IList<object> GetValuesToStore( DbEngine dbEngine ) {
		return new List<object> {
			Name(),
		};
	}

	/// <summary>
	/// Needs a reader built from GetFieldsToLoad's column list, since it reads by those aliases; it
	/// fills and returns this same instance rather than a new one.
	/// </summary>
	public UserRole InitializeByReader( DbEngine dbEngine, IDataReader reader, object additionalArg ) {
		Id = reader.GetValue<int>( "Id" );
		set_Name( reader.GetValue<string>( "Name" ) );
		set_CanRead( reader.GetValue<bool>( "CanRead" ) );
		set_CanWrite( reader.GetValue<bool>( "CanWrite" ) );
		set_CanAdmin( reader.GetValue<bool>( "CanAdmin" ) );
		set_CanBookmark( reader.GetValue<bool>( "CanBookmark" ) );
		set_CanReport( reader.GetValue<bool>( "CanReport" ) );
		return this;
	}

	private readonly string sliceCriterion = "";

	[NonSerialized]
	internal string transientText;

}
