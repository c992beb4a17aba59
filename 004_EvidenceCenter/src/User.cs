/*
 * Maps an application user to the application_user table, turning reader rows into User objects
 * and producing the column lists and values used to write them. Saving and deleting run inside a
 * database transaction, where the user row and its role and group link rows are written or removed
 * together. Passwords are stored only as salted PBKDF2 hashes made by HashPassword.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Database;
#pragma warning disable 1591

public class User : IDbRecord, IRecordInitializer<User>, IIdentifiedName
{
    #region properties

    public string IdNameQualified => TableName + "." + IdColumn;
    /// <summary>
    /// Loading reads the Id column plus the four extra columns, while storing writes only the extra
    /// columns, so Id is never part of a stored value list.
    /// </summary>
    public IList<string> GetFieldsToLoad(DbEngine dbEngine) => new[] {IdColumn}.Concat(_extraFields).ToArray();
    public IList<string> GetFieldsToStore(DbEngine dbEngine) => _extraFields;
    public string TableName => "application_user";
    public string SliceCriterion => _sliceCriterion;
    public const string IdColumn = "Id";
	
	/// <summary>
	/// The value order must match _extraFields position by position: Login, PasswordHash,
	/// DisplayName (returned through Name), LastConnected.
	/// </summary>
	public IList<object> GetValuesToStore(DbEngine dbEngine)
	{
			return new List<object>
				   {
					   Login,
					   PasswordHash,
					   Name,
					   LastConnected
				   };
	}
	/// <summary>
	/// Returns the UserRole records whose application_user.Id equals this user's Id, keeping only
	/// those that are IFileItem.
	/// </summary>
	public IList<IFileItem> LoadRelatedUds(DatabaseInstance dbInstance)
	{
		var sqlExpression = dbInstance.SqlExpression;
		return dbInstance.ModelHelper.EnumerateByCriteria<UserRole>(null, sqlExpression.Equal(TableName + "." + IdColumn, Id, null), null, null).OfType<IFileItem>().ToList();
	}
	
	/// <summary>
	/// Same query as LoadRelatedUds, but over UserGroupRecord and filtered to IIdentified2.
	/// </summary>
	public IList<IIdentified2> LoadRelatedU6s(DatabaseInstance dbInstance)
	{
		var sqlExpression = dbInstance.SqlExpression;
		return dbInstance.ModelHelper.EnumerateByCriteria<UserGroupRecord>(null, sqlExpression.Equal(TableName + "." + IdColumn, Id, null), null, null).OfType<IIdentified2>().ToList();
	}
	
	public int Id { get; set; }
	
	public string Name => DisplayName;
	
	public string DisplayName { get; set; }
	public const string DisplayNameColumn = "DisplayName";
	
	public string Login { get;  set; }
	public const string LoginColumn = "Login";
	
	public string PasswordHash { get; set; }
	public const string PasswordHashColumn = "PasswordHash";
	
	public DateTime LastConnected { get; set; }
	private const string LastConnectedColumn = "LastConnected";

    private static readonly string[] _extraFields = {LoginColumn, PasswordHashColumn, DisplayNameColumn, LastConnectedColumn};

    /// <summary>
    /// Row filter for this record type: only rows with a non-null Id count as users.
    /// </summary>
    private readonly string _sliceCriterion = IdColumn + " IS NOT NULL";

    #endregion

    #region constructors

    public User()
    {
    }

    public User(string login, string displayName, string password) : this()
    {
        Login = login;
        DisplayName = displayName;
        PasswordHash = HashPassword(password);
    }
    
    /// <summary>
    /// Fills this instance from the reader's current row and returns it, so a single object can be
    /// reused per row.
    /// </summary>
    public User InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
	    Id = DataReaderExtensions2.GetInt(reader, IdColumn);
	    Login = DataReaderExtensions2.GetString(reader, LoginColumn);
	    PasswordHash = DataReaderExtensions2.GetString(reader, PasswordHashColumn);
	    DisplayName = DataReaderExtensions2.GetString(reader, DisplayNameColumn);
	    LastConnected = DataReaderExtensions2.GetDateTimeUtc(reader, LastConnectedColumn);
	    return this;
    }

    #endregion

    #region public methods

    /// <summary>
    /// A null or empty password yields an empty string instead of a hash, which SaveInTransaction
    /// treats as "leave the stored hash unchanged".
    /// </summary>
    public static string HashPassword(string p)
    {
        if (string.IsNullOrEmpty(p))
        {
            return string.Empty;
        }
        using (var pbkdf2 = new Rfc2898DeriveBytes(p, 16, 100000, HashAlgorithmName.SHA256))
        {
            // The stored value is the 16-byte random salt followed by the 32-byte derived key, 48
            // bytes in all, which Base64 encodes as 64 characters; keeping the salt first lets a
            // checker take the first 16 bytes and rederive the key.
            return Convert.ToBase64String(pbkdf2.Salt.Concat(pbkdf2.GetBytes(32)).ToArray());
        }
    }

    #endregion

    #region public methods

    public void SaveWithRelated(DatabaseInstance targetDb, IList<IFileItem> roles, IList<IIdentified2> groups)
    {
        // Passes this instance so that the user row and all its links commit or fail as one unit.
        targetDb.RunWithTransaction(t => SaveInTransaction(targetDb, t, this, roles, groups));
    }

    private static void SaveInTransaction(DatabaseInstance targetDb, IDbTransaction transaction, User user, IList<IFileItem> roles, IList<IIdentified2> groups)
    {
        var modelHelper = targetDb.ModelHelper;
        // An Id of 0 marks a user not yet stored, so the whole record is inserted.
        if (user.Id == 0)
        {
            modelHelper.InsertEnumerableInTransaction(transaction, new[] {user});
        }
        else
        {
	        var columns = new List<string>();
	        var values = new List<object>();
			
            // Only non-empty fields are written. For example, an existing user saved with an empty
            // password gets only DisplayName written and keeps the old hash.
            if (!string.IsNullOrEmpty(user.Name))
            {
                columns.Add(DisplayNameColumn);
                values.Add(user.Name);
            }
			
            if (!string.IsNullOrEmpty(user.PasswordHash))
            {
                columns.Add(PasswordHashColumn);
                values.Add(user.PasswordHash);
            }

            if (columns.Any())
            {
                modelHelper.InsertFieldValues(transaction, user, columns, values);
            }

            // Existing role and group links are removed before the new lists are inserted below,
            // so the given lists replace the previous links.
            DeleteRelated(targetDb, transaction, user);
        }

        // Runs for both new and existing users; empty lists add no links.
        modelHelper.InsertEnumerableInTransaction(transaction, roles.Select(role => new UserRole2(user, role)));
        modelHelper.InsertEnumerableInTransaction(transaction, groups.Select(group => new UserGroup(user, group)));
    }

    private static void DeleteRelated(DatabaseInstance targetDb, IDbTransaction transaction, User user)
    {
        var modelHelper = targetDb.ModelHelper;
        var sqlExpression = targetDb.SqlExpression;
        modelHelper.DeleteWhere(transaction, "application_user_role", sqlExpression.Equal("application_user.Id", user.Id, null));
        modelHelper.DeleteWhere(transaction, "application_user_group", sqlExpression.Equal("application_user.Id", user.Id, null));
    }

    private static void DeleteUser(DatabaseInstance targetDb, IDbTransaction transaction, User user)
    {
        targetDb.ModelHelper.DeleteWhere(transaction, user.TableName, targetDb.SqlExpression.Equal(IdColumn, user.Id, null));
        DeleteRelated(targetDb, transaction, user);
    }

    /// <summary>
    /// All listed users are deleted in one transaction, together with their role and group links.
    /// </summary>
    public static void DeleteUsers(DatabaseInstance targetDb, IList<User> users)
    {
        targetDb.RunWithTransaction(t =>
                                     {
                                         foreach (var user in users)
                                         {
                                             DeleteUser(targetDb, t, user);
                                         }
                                     });
    }

    public override string ToString()
    {
        // For example, login "jdoe" with display name "J. Doe" gives "jdoe (J. Doe)".
        return Login + " (" + Name + ")";
    }

    #endregion
}
