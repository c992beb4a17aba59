/*
 * Maps rows of the table named by AlvTabNames.q that tie a profile, primary id and key to an
 * incident investigation type. Only the type id is kept in memory. The count and update time are
 * computed when the record is stored, so they are written but not read back by
 * InitializeSpecificByReader. Insert creates and saves a record in the caller's transaction, and
 * CountByType queries the count column filtered by type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

/// <summary>
/// Количество элементов для заданного типа расследования инцидента.
/// </summary>
public sealed class IncidentCountRecord : AggregateCountRecord<IncidentCountRecord>
{
	private const string IncidentCountColumn = "IncidentCount";
	private const string IncidentTypeIdColumn          = "IncidentTypeId";
	private const string UpdatedTicksColumn = "UpdatedTicks";

	private int              incidentTypeId;

	/// <see cref="DatabaseObject.TableName"/>
	public override string TableName
	{
		get { return AlvTabNames.q;    }
	}

	/// <see cref="DatabaseObjectIgnoreCase.GetSpecificFieldsToStore"/>
	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		return base.GetSpecificFieldsToStore(dbEngine)
			.Concat(new String[] {IncidentTypeIdColumn,IncidentCountColumn,UpdatedTicksColumn});
	}

	/// <see cref="DatabaseObject.GetSpecificValuesToStore"/>
	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		// Values follow the column order above: the type id, then GetDefaultCount() and the
		// current UTC ticks, both taken at the moment of storing rather than from fields.
		return base.GetSpecificValuesToStore(dbEngine)
			.Concat(new object[] {incidentTypeId,GetDefaultCount(),AggregateCountRecord<IncidentCountRecord>.GetUtcNowTicks() });
	}

	[Obsolete("Used only by ORM")]
	public IncidentCountRecord() {}

	private IncidentCountRecord(int profileId,int primaryId,int key,int incidentTypeId)
		: base(profileId,primaryId,key)		
	{
		this.incidentTypeId = incidentTypeId;
	}

	/// <see cref="AggregateCountRecord{T}.InitializeSpecificByReader"/>
	protected override IncidentCountRecord InitializeSpecificByReader(DbEngine dbEngine,IDataReader reader,object additionalArg)
	{
		incidentTypeId = DataReaderExtensions2.GetInt(reader,IncidentTypeIdColumn);
		return base.InitializeSpecificByReader(dbEngine,reader,additionalArg);
	}

	public static int CountByType(IncidentInvestigationType incidentType) {
		// The enum is passed to the filter as is, while Insert stores it cast to int.
		return ExecuteCount(IncidentCountColumn, AggregateCountRecord<IncidentCountRecord>.GetParameterBinder().Equal(IncidentTypeIdColumn,incidentType,null),AlvTabNames.q,null);
	}

	public static void Insert(IDbTransaction transaction,int profileId,int primaryId,IncidentInvestigationType incidentType,int key)
	{
		AggregateCountRecord<IncidentCountRecord>.SaveRecord(transaction, new IncidentCountRecord(profileId, primaryId, key, (int)incidentType));
	}
}
