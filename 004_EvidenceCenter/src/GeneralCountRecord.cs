/*
 * Maps rows of the table named by AlvTabNames.w, adding a secondary id and a count value to the
 * profile, primary id and key columns kept by AggregateCountRecord. Records are built by the
 * private constructor and saved through the base SaveRecord inside the caller's transaction. The
 * ORM reads them back through the parameterless constructor followed by
 * InitializeSpecificByReader. Load and CountByPair filter on the PrimaryId/SecondaryId pair built
 * by BuildKey.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

/// <summary>
/// Количество элементов с заданным свойством в заданном <see cref="IProfile"/>.
/// </summary>
public sealed class GeneralCountRecord : AggregateCountRecord<GeneralCountRecord>
{
	/// <summary>
	/// PrimaryIdColumn is used here only in filters; the primaryId value itself is passed to the
	/// base constructor.
	/// </summary>
	private const string GeneralCountColumn  = "GeneralCount";
	private const string PrimaryIdColumn = "PrimaryId";
	private const string SecondaryIdColumn     = "SecondaryId";

	private int              secondaryId;
	private int              generalCount;

	/// <see cref="DatabaseObject.TableName"/>
	public override string TableName
	{
		get { return AlvTabNames.w;   }
	}

	/// <see cref="DatabaseObjectIgnoreCase.GetSpecificFieldsToStore"/>
	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		// Names are appended after the base columns in the same order as the values in
		// GetSpecificValuesToStore; reordering one list without the other would pair values with
		// the wrong columns.
		return base.GetSpecificFieldsToStore(dbEngine)
			.Concat(new String[] {SecondaryIdColumn, GeneralCountColumn});
	}

	/// <see cref="DatabaseObject.GetSpecificValuesToStore"/>
	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		return base.GetSpecificValuesToStore(dbEngine)
			.Concat(new object[] {secondaryId, generalCount});
	}

	[Obsolete("Used only by ORM")]
	public GeneralCountRecord() {}

	private GeneralCountRecord(int profileId,int primaryId,int key,int secondaryId,int generalCount) : base(profileId,primaryId,key)
	{
		this.secondaryId = secondaryId;
		this.generalCount = generalCount;
	}

	/// <see cref="AggregateCountRecord{T}.InitializeSpecificByReader"/>
	protected override GeneralCountRecord InitializeSpecificByReader(DbEngine dbEngine,IDataReader reader,object additionalArg)
	{
		// This type's fields are filled before the base call, and the base result is returned as
		// the initialized record.
		this.secondaryId = DataReaderExtensions2.GetInt(reader,SecondaryIdColumn);
		this.generalCount = DataReaderExtensions2.GetInt(reader,GeneralCountColumn);
		return base.InitializeSpecificByReader(dbEngine,reader,additionalArg);
	}

	public static string BuildKey(int primaryId,int secondaryId) {
		// Combines two equality conditions with And, so a row matches only when both ids are
		// equal; for example, BuildKey(3, 7) selects rows with PrimaryId 3 and SecondaryId 7.
		return GetParameterBinder().And(GetParameterBinder().Equal(PrimaryIdColumn,primaryId,null),GetParameterBinder().Equal(SecondaryIdColumn,secondaryId,null));
	}

	public static GeneralCountRecord Load(int primaryId,int secondaryId)
	{
		return GetCommandBuilder().FindFirst<GeneralCountRecord>(BuildKey(primaryId,secondaryId),null);
	}

	public static int CountByPair(int primaryId,int secondaryId) {
		return ExecuteCount(GeneralCountColumn,BuildKey(primaryId,secondaryId),AlvTabNames.w,null);
	}

	public static void SaveRecord(IDbTransaction transaction,IProfile profile) {
		AggregateCountRecord<GeneralCountRecord>.ExecuteInTransaction(transaction,AlvTabNames.w, AggregateCountRecord<GeneralCountRecord>.GetProfileKey(profile));
	}

	public static void Remove(IDbTransaction transaction,int profileId,int primaryId,KeyAbstractionType type,int key)
	{
		Insert(transaction,primaryId,profileId,primaryId,type,key);
	}

	public static void Insert(IDbTransaction transaction,int secondaryId,int profileId,int primaryId,KeyAbstractionType type,int key)
	{
		// The key abstraction type is stored as its integer value in the count field.
		AggregateCountRecord<GeneralCountRecord>.SaveRecord(transaction,new GeneralCountRecord(profileId,primaryId,key,secondaryId,(int)type));
	}
}
