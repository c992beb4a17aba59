/*
 * Maps a row of the CaseRoles table, which pairs a case id with a role id, to an object and back.
 * GetValuesToStore returns values in the same RoleId, CaseId order as GetFieldsToStore, and
 * InitializeByReader fills an instance from a reader by column name.
 */
using EvidenceCenter.Database;
using System.Data;
using System.Collections.Generic;
using System.Linq;

public class CaseRole : IDbRecord, IRecordInitializer<CaseRole>
{
    /// <summary>
    /// This is private, unlike the other column names; Case.Delete filters this table by
    /// CaseIdColumn instead.
    /// </summary>
    private const string IdColumn = "Id";

    public const string RoleIdColumn = "RoleId";
    public const string CaseIdColumn = "CaseId";

    private static readonly string[] _fieldsToStore = { RoleIdColumn, 
                                                                   CaseIdColumn };

    /// <summary>
    /// Columns that are read: Id, RoleId, CaseId.
    /// </summary>
    private static readonly string[] _fieldsToLoad = new[] { IdColumn }.Concat(_fieldsToStore).ToArray();

    public const string CaseRolesTableName = "CaseRoles";

    private int _id;
    private int _caseId;
    private int _roleId;

    private readonly string _sliceCriterion = "";


    /// <summary>
    /// The table name and Id are joined without a separator, so this yields "CaseRolesId".
    /// </summary>
    public string IdNameQualified => TableName + IdColumn;

    public System.Collections.Generic.IList<string> GetFieldsToLoad(DbEngine dbEngine)
    {
        return _fieldsToLoad;
    }

    public System.Collections.Generic.IList<string> GetFieldsToStore(DbEngine dbEngine)
    {
        return _fieldsToStore;
    }

    public string TableName => CaseRolesTableName;

    public int Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public int GetCaseId()
    {
        return _caseId;
    }

    public void SetCaseId(int caseId)
    {
        _caseId = caseId;
    }

    public int GetRoleId()
    {
        return _roleId;
    }

    public void SetRoleId(int roleId)
    {
        _roleId = roleId;
    }

    public string SliceCriterion => _sliceCriterion;

    public System.Collections.Generic.IList<object> GetValuesToStore(DbEngine dbEngine)
    {
        // The order must stay RoleId then CaseId to match _fieldsToStore; case 3 with role 9
        // stores {9, 3}.
        return new List<object> { GetRoleId(), GetCaseId() };
    }

    /// <summary>
    /// Leaves the id, case id and role id at zero until the setters or InitializeByReader fill
    /// them.
    /// </summary>
    public CaseRole()
    {
    }

    /// <summary>
    /// Only the role's Id is kept, not the role object itself.
    /// </summary>
    public CaseRole(int caseId, IFileItem role)
    {
        SetCaseId(caseId);
        SetRoleId(role.Id);
    }

    public CaseRole InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        Id = DataReaderExtensions2.GetInt(reader, IdColumn);
        SetCaseId(DataReaderExtensions2.GetInt(reader, CaseIdColumn));
        SetRoleId(DataReaderExtensions2.GetInt(reader, RoleIdColumn));
        return this;
    }


}
