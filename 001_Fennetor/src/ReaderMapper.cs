/*
 * Maps the current row of a SQLite reader onto a new instance of a class, filling each field or
 * property marked with a column attribute from the column of the same name. MapReader asks
 * GetColumnBindings for the member-to-column pairs, reads each value through ReadColumnValue, then
 * copies the reader's position data (origin, offset, length, row id, index) onto members with
 * those names if the class has them. Bindings are built by reflection once per database file path
 * and class, then reused from a static cache shared by all calls.
 */
using Fennetor.Core.Logging;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;

internal static class ReaderMapper
{
    /// <summary>
    /// Outer key is the database file's full path and inner key the mapped class. The reader's
    /// columns are not part of the key, so the bindings joined for the first reader of a path and
    /// class are reused for later readers of that pair.
    /// </summary>
    private static readonly Dictionary<string, Dictionary<Type, List<ColumnBinding>>> bindingCache = new Dictionary<string, Dictionary<Type, List<ColumnBinding>>>();

    public static T MapReader<T>(ITaskLogger options, SqliteDataReader reader)
        where T : class, new()
    {
        Guard.ThrowIfFalse<ArgumentNullException>(reader != null);
        var result = Activator.CreateInstance<T>();
        // Members with no matching column get no binding and keep their default value.
        GetColumnBindings<T>(reader.Columns, reader.DatabaseFile.FullName).ForEach(delegate (ColumnBinding binding)
        {
            MemberInfoExtensions.SetMemberValue(binding.Member, result, ReadColumnValue(options, reader, binding.Column, binding.MemberType));
        });
        // These members are set by name after the column values, so a column bound to a member of
        // the same name is overwritten here.
        SetMemberValue(result, nameof(EvidenceCenter.Base.ArtifactPathes.ArtifactSQLiteTable.SQLiteItemOrigin), reader.Origin);
        SetMemberValue(result, nameof(EvidenceCenter.Base.ArtifactPathes.ArtifactSQLiteTable.Offset), reader.CurrentOffset);
        SetMemberValue(result, nameof(EvidenceCenter.Base.ArtifactPathes.ArtifactSQLiteTable.Length), reader.CurrentRecordLength);
        SetMemberValue(result, nameof(EvidenceCenter.Base.ArtifactPathes.ArtifactSQLiteTable.RowId), reader.CurrentRowId());
        SetMemberValue(result, nameof(EvidenceCenter.Base.ArtifactPathes.ArtifactSQLiteTable.IndexInTable), reader.CurrentIndexInTable());
        return result;
    }

    /// <summary>
    /// A missing member is skipped without error, but a null value throws, so the caller must pass
    /// a non-null value even when the target lacks the member.
    /// </summary>
    public static void SetMemberValue<T>(T target, string memberName, object value)
    {
        Guard.ThrowIfFalse<ArgumentNullException>(target != null);
        Guard.ThrowIfFalse<ArgumentNullException>(!string.IsNullOrEmpty(memberName));
        Guard.ThrowIfFalse<ArgumentNullException>(value != null);
        // A property takes precedence over a field with the same name.
        MemberInfo memberInfo = ReflectionCache.FindProperty<T>(memberName) ?? ReflectionCache.FindField<T>(memberName);
        if (memberInfo == null)
        {
            return;
        }
        MemberInfoExtensions.SetMemberValue(memberInfo, target, value);
    }

    public static string GetMappedName<T>()
        where T : class
    {
        // Yields the Name of the class's table-name attribute, or null when there is none;
        // SingleOrDefault throws if the attribute appears more than once.
        return NullSafeExtensions.IfNotNull(ReflectionCache.GetAttributesOf<T, TableNameAttribute>().SingleOrDefault(), (TableNameAttribute attribute) => attribute.Name);
    }

    private static List<ColumnBinding> GetColumnBindings<T>(IEnumerable<ColumnInfo> columns, string databasePath)
        where T : class
    {
        Guard.ThrowIfFalse<ArgumentNullException>(columns != null);
        Guard.ThrowIfFalse<ArgumentNullException>(!string.IsNullOrEmpty(databasePath));
        Dictionary<Type, List<ColumnBinding>> bindingsByType = DictionaryExtensions.GetOrAdd(bindingCache, databasePath, () => new Dictionary<Type, List<ColumnBinding>>());
        // Each attributed member is paired with the attribute's Name, or the member's own name
        // when Name is null, then inner-joined to the reader's columns ignoring case. For example,
        // a property RowCount with no attribute name binds to a column "rowcount". Single() throws
        // if a member carries more than one such attribute, and two members resolving to the same
        // name both bind to that column.
        return DictionaryExtensions.GetOrAdd(bindingsByType, typeof(T), () => ReflectionCache.GetPropertyAttributeMapOf<T, BackingFieldColumnAttribute>()
            .Concat(ReflectionCache.GetFieldAttributeMapOf<T, BackingFieldColumnAttribute>())
            .Select(pair => new Pair<MemberInfo, string>(pair.Key, pair.Value.Single().Name ?? pair.Key.Name))
            .Join(columns,
                named => named.Second.ToLowerInvariant(),
                column => column.ColumnName.ToLowerInvariant(),
                (named, column) => new Pair<MemberInfo, ColumnInfo>(named.First, column))
            .Select(pair => new ColumnBinding
            {
                Member = pair.First,
                Column = pair.Second,
                MemberType = MemberInfoExtensions.GetMemberType(pair.First)
            })
            .ToList());
    }

    private static object ReadColumnValue(ITaskLogger options, SqliteDataReader reader, ColumnInfo column, Type memberType)
    {
        object result;
        Guard.ThrowIfFalse<ArgumentNullException>(reader != null);
        Guard.ThrowIfFalse<ArgumentNullException>(column != null);
        Guard.ThrowIfFalse<ArgumentNullException>(memberType != null);
        // Unwraps nullable members so that, for example, an int? member is read with GetInt32 and
        // a null column can still be stored in it.
        Type type = Nullable.GetUnderlyingType(memberType);
        if (type == null)
        {
            type = memberType;
        }
        Type targetType = type;
        try
        {
            // A NULL column yields null for every member type, leaving a non-nullable value member
            // at its default when that value is set.
            if (reader.IsDBNull(column.Ordinal))
            {
                result = null;
            }
            else
            {
                if (typeof(bool) == targetType)
                {
                    result = reader.GetBoolean(column.Ordinal);
                }
                else if (typeof(short) == targetType)
                {
                    result = reader.GetInt16(column.Ordinal);
                }
                else if (typeof(int) == targetType)
                {
                    result = reader.GetInt32(column.Ordinal);
                }
                else if (typeof(long) == targetType)
                {
                    result = reader.GetInt64(column.Ordinal);
                }
                else if (typeof(DateTime) == targetType)
                {
                    result = reader.GetDateTime(column.Ordinal);
                }
                else if (typeof(float) == targetType)
                {
                    result = reader.GetFloat(column.Ordinal);
                }
                else if (typeof(double) == targetType)
                {
                    result = reader.GetDouble(column.Ordinal);
                }
                else if (typeof(string) == targetType)
                {
                    result = reader.GetString(column.Ordinal);
                }
                else if (typeof(byte[]) == targetType)
                {
                    // Any stored value that is not already a byte array, such as text, becomes
                    // null.
                    result = ConvertValue<byte[]>(reader.GetValue(column.Ordinal));
                }
                else
                {
                    // ConvertValue<object> returns any non-null value unchanged, so unlisted
                    // member types receive the raw provider value.
                    result = ConvertValue<object>(reader.GetValue(column.Ordinal));
                }
            }
        }
        catch (SQLiteException ex)
        {
            // A read failure yields null instead of throwing, so one bad column does not stop the
            // rest of the row; when a logger is given, the exception and database path are traced.
            result = null;
            if (options != null)
            {
                ((IBasicLogger)options).Trace("red            Database metadata reading (XS_DB_SQLITE_001)", new object[] { ex, reader.DatabaseFile.FullName });
            }
        }
        catch (Exception ex)
        {
            result = null;
            if (options != null)
            {
                ((IBasicLogger)options).Trace("red            Database metadata reading (XS_DB_SQLITE_001)", new object[] { ex, reader.DatabaseFile.FullName });
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the value only when it already has type T; there is no conversion, and null, DBNull
    /// or a mismatched type all give default(T).
    /// </summary>
    private static T ConvertValue<T>(object value)
    {
        if (value == null || value is DBNull)
        {
            return default(T);
        }
        if (value is T typed)
        {
            return typed;
        }
        return default(T);
    }

    /// <summary>
    /// Caches a member, its matched column and the member's declared type, so the type is looked up
    /// once rather than on every row.
    /// </summary>
    private sealed class ColumnBinding
    {
        public ColumnInfo Column;

        public MemberInfo Member;

        public Type MemberType;
    }
}
