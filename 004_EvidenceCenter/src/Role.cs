/*
 * Models a role row in the UserRole table with a name and five permission flags, and maps them to
 * and from the database through field lists, value lists and a data reader. Store order follows
 * the Fields array, and load order adds Id in front of it. LoadMergedRole gathers a user's roles
 * that are bound to a case and passes them to MergeFlags, which ORs their flags into one new Role.
 * Save, Remove and RemoveRange go through a DatabaseInstance, and both removal methods delete
 * dependent bind rows inside one transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Database;

public class Role : IDbRecord, IRecordInitializer<Role>, IFileItem
{
    public const string IdColumn = "Id";
    public const string NameColumn = "Name";
    private const string FldCanWrite = "CanWrite";
    private const string FldCanRead = "CanRead";
    private const string FldCanAdmin = "CanAdmin";
    private const string FldCanBookmark = "CanBookmark";
    private const string FldCanReport = "CanReport";

    /// <summary>
    /// Shared by store and load, so its order must match GetValuesToStore position by position.
    /// </summary>
    private static readonly string[] Fields =
    {
        NameColumn, FldCanRead, FldCanWrite, FldCanAdmin, FldCanBookmark, FldCanReport
    };

    public const string UserRoleColumn = "UserRole";

    private int _id;
    public string IdNameQualified => TableName + "." + NameColumn;

    #region IHasFields members

    /// <summary>
    /// Load reads Id first, then the stored fields; storing leaves Id out.
    /// </summary>
    public IList<string> GetFieldsToLoad(DbEngine dbEngine) =>
        new[] {IdColumn}.Concat(Fields).ToArray();

    public IList<string> GetFieldsToStore(DbEngine dbEngine) => Fields;

    #endregion

    #region IModel members

    public string TableName => UserRoleColumn;

    public int Id
    {
        get => _id;
        set => _id = value;
    }

    private string _name;
    public string Name()
    {
        return _name;
    }

    public void SetName(string value)
    {
        _name = value;
    }

    /// <summary>
    /// Read, bookmark and report start true on a new Role, while write and admin start false.
    /// </summary>
    private bool _isCanRead = true;
    /// <summary>
    /// Returns the read flag; IsClosed returns write, IsReadOnly admin, IsDeleted bookmark and
    /// IsHidden report.
    /// </summary>
    public bool IsOpen()
    {
        return _isCanRead;
    }

    public void SetCanRead(bool value)
    {
        _isCanRead = value;
    }

    private bool _isCanWrite;
    public bool IsClosed()
    {
        return _isCanWrite;
    }

    public void SetCanWrite(bool value)
    {
        _isCanWrite = value;
    }

    private bool _isCanAdmin;
    public bool IsReadOnly()
    {
        return _isCanAdmin;
    }

    public void SetCanAdmin(bool value)
    {
        _isCanAdmin = value;
    }

    private bool _isCanBookmark = true;
    public bool IsDeleted()
    {
        return _isCanBookmark;
    }

    public void SetCanBookmark(bool value)
    {
        _isCanBookmark = value;
    }

    private bool _isCanReport = true;
    public bool IsHidden()
    {
        return _isCanReport;
    }

    public void SetCanReport(bool value)
    {
        _isCanReport = value;
    }

    /// <summary>
    /// A null source leaves this role unchanged; otherwise it copies read, write, bookmark and
    /// report, leaving admin and name as they were.
    /// </summary>
    public void Merge(IFileItem roleToCopyFrom)
    {
        if (roleToCopyFrom == null) return;
        
        SetCanRead(roleToCopyFrom.IsOpen());
        SetCanWrite(roleToCopyFrom.IsClosed());
        SetCanBookmark(roleToCopyFrom.IsDeleted());
        SetCanReport(roleToCopyFrom.IsHidden());
    }

    private readonly string _sliceCriterion = "Id" + DBValues.Equals;
    public string SliceCriterion => _sliceCriterion;

    #endregion

    #region IModel members

    /// <summary>
    /// Values line up with Fields: Name, read, write, admin, bookmark, report.
    /// </summary>
    public IList<object> GetValuesToStore(DbEngine dbEngine)
    {
        return new List<object>
        {
            Name(),
            IsOpen(),
            IsClosed(),
            IsReadOnly(),
            IsDeleted(),
            IsHidden(),
        };
    }

    /// <summary>
    /// Fills this same instance from the current reader row and returns it, so callers get back the
    /// object they passed in.
    /// </summary>
    public Role InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        Id = DataReaderExtensions2.GetInt(reader, IdColumn);
        SetName(DataReaderExtensions2.GetString(reader, NameColumn));
        SetCanRead(reader.GetValue<bool>(FldCanRead));
        SetCanWrite(reader.GetValue<bool>(FldCanWrite));
        SetCanAdmin(reader.GetValue<bool>(FldCanAdmin));
        SetCanBookmark(reader.GetValue<bool>(FldCanBookmark));
        SetCanReport(reader.GetValue<bool>(FldCanReport));
        return this;
    }

    #endregion

    /// <summary>
    /// Loads the user's roles and the case's role links, then keeps only roles whose Id equals some
    /// link's GetRoleId() before merging them.
    /// </summary>
    public static IFileItem LoadMergedRole(IDatabaseSession session, int caseId, int userId)
    {
        var expressionGenerator = session.SqlExpression;
        List<IFileItem> roles = session.ModelHelper
            .EnumerateByCriteria<UserRole>(null, expressionGenerator.Equal("", userId, null), null, null)
            .OfType<IFileItem>()
            .ToList();
        IList<CaseRole> caseRoles = session.ModelHelper
            .EnumerateByCriteria<CaseRole>(null, expressionGenerator.Equal("", caseId, null), null, null)
            .ToList();
        return MergeFlags(roles
            .Where(role => caseRoles.Any(caseRole => caseRole.GetRoleId() == role.Id))
            .ToList());
    }

    /// <summary>
    /// Only read, admin and write are reset to false, so bookmark and report keep their default
    /// true, and ORing with true keeps them true. Example: role A with read on and write off plus
    /// role B with read off and write on gives read and write both on. A null or empty list yields
    /// read, write and admin off and bookmark and report on.
    /// </summary>
    public static IFileItem MergeFlags(IList<IFileItem> roles)
    {
        var roleCombined = new Role();
        roleCombined.SetCanRead(false);
        roleCombined.SetCanAdmin(false);
        roleCombined.SetCanWrite(false);

        if (roles == null) return roleCombined;

        foreach (var role in roles)
        {
            roleCombined.SetCanAdmin(roleCombined.IsReadOnly() | role.IsReadOnly());
            roleCombined.SetCanWrite(roleCombined.IsClosed() | role.IsClosed());
            roleCombined.SetCanRead(roleCombined.IsOpen() | role.IsOpen());
            roleCombined.SetCanBookmark(roleCombined.IsDeleted() | role.IsDeleted());
            roleCombined.SetCanReport(roleCombined.IsHidden() | role.IsHidden());
        }
        return roleCombined;
    }

    /// <summary>
    /// Name is the case key as text; read and write are on, admin is off, and bookmark and report
    /// keep their true defaults.
    /// </summary>
    public static Role CreateNamed(Case caseItem)
    {
        var role = new Role();
        role.SetName("" + caseItem.Key());
        role.SetCanWrite(true);
        role.SetCanRead(true);
        role.SetCanAdmin(false);
        return role;
    }

    #region ModelHelpers
    public void Save(DatabaseInstance dbi)
    {
        // An Id of 0 means the row has not been stored yet, so it is inserted through
        // InsertEnumerable; any other Id goes through QueueInsert with the store fields and
        // values.
        if (Id == 0)
        {
            dbi.ModelHelper.InsertEnumerable(new[] {this});
            return;
        }
        dbi.ModelHelper.QueueInsert(this, GetFieldsToStore(dbi.DbEngine), GetValuesToStore(dbi.DbEngine));
    }
    public void Remove(DatabaseInstance dbi)
    {
        var me = this;

		dbi.RunWithTransaction(delegate(IDbTransaction trans)
		{
			me.DeleteRelated(trans, dbi);
		});
    }
    /// <summary>
    /// Every role is deleted inside one shared transaction rather than one transaction per role.
    /// </summary>
    public static void RemoveRange(DatabaseInstance dbi, IList<Role> roles)
    {
		dbi.RunWithTransaction(delegate(IDbTransaction trans)
		{
			foreach (var role in roles)
			{
				role.DeleteRelated(trans, dbi);
			}
		});
    }
    /// <summary>
    /// Removes the role row from TableName, then the BindGroup and BindUser rows whose RoleId is
    /// this Id, all under the caller's transaction.
    /// </summary>
    private void DeleteRelated(IDbTransaction trans, DatabaseInstance dbi)
    {
		var mh = dbi.ModelHelper;
		var expressionGenerator = dbi.SqlExpression;

		// delete role
		mh.DeleteWhere(trans, TableName, expressionGenerator.Equal("Id", Id, null));
		// delete BindGroup related to the role
		mh.DeleteWhere(trans, Fennetor.Base.Db.BindGroupDM.TableName,
			expressionGenerator.Equal("RoleId", Id, null));
		// delete BindUser related to the role
		mh.DeleteWhere(trans, Fennetor.Base.Db.BindUserDM.TableName, 
			expressionGenerator.Equal("RoleId", Id, null));
    }
	#endregion
}
