/*
 * Maps a row of the Case table to an object and back, and creates or deletes a case inside a
 * session transaction. The fixed column arrays decide which columns are read and written, and
 * GetValuesToStore returns values in the same order as GetFieldsToStore. Create fills a new
 * instance through its setters, then inserts the case, a role made from it, a user-role link for
 * the owner and a case-role link inside one RunWithTransaction call. Delete removes the case row
 * and its CaseRoles rows in one transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

public class Case : IDbRecord, IRecordInitializer<Case>, ITableRecord
{
    public const string IdColumn = "Id";
    public const string CaseDisplayNameColumn = "CaseDisplayName";
    public const string OwnerUserIdColumn = "OwnerUserId";
    public const string NetworkDataPathColumn = "NetworkDataPath";

    /// <summary>
    /// Columns that are written, without Id; their order must match the values that
    /// GetValuesToStore returns.
    /// </summary>
    private static readonly string[] _fieldsToStore = new[]
    {
        CaseDisplayNameColumn,
        OwnerUserIdColumn,
        NetworkDataPathColumn,
    };

    /// <summary>
    /// Columns that are read: Id followed by the stored ones, giving Id, CaseDisplayName,
    /// OwnerUserId, NetworkDataPath.
    /// </summary>
    private static readonly string[] _fieldsToLoad = new[]
        {
            IdColumn
        }
        .Concat(_fieldsToStore)
        .ToArray();

    private int _id;
    private string _caseDisplayName;
    private int _ownerUserId;
    private string _networkDataPath;

    private readonly string _sliceCriterion = null;

    public int Id
    {
        get { return _id; }
        set { _id = value; }
    }

    /// <summary>
    /// Key, Column and Value return the display name, the owner user id and the network data path,
    /// and GetValuesToStore builds its stored values from them.
    /// </summary>
    public string Key()
    {
        return _caseDisplayName;
    }

    public void SetCaseDisplayName(string caseDisplayName)
    {
        _caseDisplayName = caseDisplayName;
    }

    public int Column()
    {
        return _ownerUserId;
    }

    public void SetOwnerUserId(int ownerUserId)
    {
        _ownerUserId = ownerUserId;
    }

    public string Value()
    {
        return _networkDataPath;
    }

    public void SetNetworkDataPath(string networkDataPath)
    {
        _networkDataPath = networkDataPath;
    }

    /// <summary>
    /// The table name and the column are joined without a separator, so this yields "CaseId".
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

    public string TableName => "Case";
    public string SliceCriterion => _sliceCriterion;

    public System.Collections.Generic.IList<object> GetValuesToStore(DbEngine dbEngine)
    {
        // For a case named "A", owned by user 7, with path "p", this yields {"A", 7, "p"}, which
        // lines up with CaseDisplayName, OwnerUserId and NetworkDataPath.
        return new List<object> { Key(), Column(), Value() };
    }

    public Case InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        // Columns are looked up by name, so this read order need not follow _fieldsToLoad; the
        // same instance is filled and returned.
        Id = DataReaderExtensions2.GetInt(reader, IdColumn);
        SetOwnerUserId(DataReaderExtensions2.GetInt(reader, OwnerUserIdColumn));
        SetCaseDisplayName(DataReaderExtensions2.GetString(reader, CaseDisplayNameColumn));
        SetNetworkDataPath(DataReaderExtensions2.GetString(reader, NetworkDataPathColumn));
        return this;
    }

    /// <summary>
    /// Creates a new <see cref="Case" /> and stores it together with its role within one transaction of <paramref name="session" />.
    /// </summary>
    /// <param name="session">Database session</param>
    /// <param name="caseDisplayName">Display name of the case.</param>
    /// <param name="ownerUserId">Id of the user that owns the case.</param>
    /// <param name="networkDataPath">Network path of the case data.</param>
    /// <returns>The created case.</returns>
    public static Case Create(IDatabaseSession session, string caseDisplayName, int ownerUserId, string networkDataPath)
    {
        Case @case = new Case();
        @case.SetCaseDisplayName(caseDisplayName);
        @case.SetOwnerUserId(ownerUserId);
        @case.SetNetworkDataPath(networkDataPath);

        session.RunWithTransaction(transaction =>
        {
            SqlRepository repository = session.ModelHelper;
            repository.InsertEnumerableInTransaction(transaction, new Case[] { @case });

            // The role is built from the case after the case insert, and both links that follow
            // depend on this role.
            Role role = Role.CreateNamed(@case);
            repository.InsertEnumerableInTransaction(transaction, new Role[] { role });

            UserRole2 userRole = new UserRole2(ownerUserId, role);
            repository.InsertEnumerableInTransaction(transaction, new UserRole2[] { userRole });

            // @case.Id is read here, after the case insert, and not when the object was built.
            CaseRole caseRole = new CaseRole(@case.Id, role);
            repository.InsertEnumerableInTransaction(transaction, new CaseRole[] { caseRole });
        });

        return @case;
    }

    /// <summary>
    /// Deletes the specified case.
    /// </summary>
    /// <param name="session">Database session</param>
    /// <param name="case"></param>
    public static void Delete(IDatabaseSession session, Case @case)
    {
        session.RunWithTransaction(
            transaction =>
            {
                SqlRepository repository = session.ModelHelper;
                SqlExpressionBuilder builder = session.SqlExpression;
                // Both deletes share the transaction; the first matches the case's own Id, and the
                // second matches every CaseRoles row whose CaseId equals that Id.
                repository.DeleteWhere(transaction, @case.TableName, builder.Equal(IdColumn, @case.Id, null));
                repository.DeleteWhere(transaction, CaseRole.CaseRolesTableName, builder.Equal(CaseRole.CaseIdColumn, @case.Id, null));
            });
    }
}
