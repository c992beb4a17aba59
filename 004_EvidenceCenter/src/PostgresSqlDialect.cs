/*
 * Postgres statement builder: JSON path parameters become ->> text extraction through JsonSql,
 * column names drop the path part, and values bind as Npgsql parameters.
 */
using System.Data.Common;
using Npgsql;

internal sealed class PostgresSqlDialect : SqlStatementBuilder
{
  public PostgresSqlDialect(EvidenceCenter.Base.Db.DatabaseInstance database) : base(database)
  {
  }

  public override string NormalizeSql(string field, string path)
  {
    return JsonSql.ExtractTextField(field, path);
  }
  protected override string GetTableName()
  {
    return @"text";
  }
  protected override string GetColumnName(string parameter)
  {
    return JsonSql.StripJsonPath(parameter);
  }
  protected override string BuildAssignment(IDbRecord value, string parameter, string clause)
  {
    var filter = value as IPathFilter;
    // The jsonb cast is applied only when the record is an IPathFilter that matches this
    // parameter; otherwise the clause is returned unchanged.
    if (filter != null && filter.Matches(parameter))
    {
      return JsonSql.AppendJsonbCast(clause);
    }
    return clause;
  }
  protected override string BuildSelectText(string name, string column, string type)
  {
    // Example: ("ids", "Id", "uuid") gives CREATE TEMP TABLE ids (Id uuid PRIMARY KEY).
    return @"CREATE TEMP TABLE " + name + @" (" + column + @" " + type + @" PRIMARY KEY)";
  }
  protected override DbParameter CreateParameter(string n, object v)
  {
    return new NpgsqlParameter(n, v);
  }
}
