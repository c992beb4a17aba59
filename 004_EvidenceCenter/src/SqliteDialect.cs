/*
 * Supplies SQLite-specific pieces to the SqlStatementBuilder base: names and values pass through
 * unchanged, temporary tables get a primary key, and parameters are SQLiteParameter objects.
 */
using System.Data.Common;
using System.Data.SQLite;
using EvidenceCenter.Base.Db;

internal sealed class SqliteDialect : SqlStatementBuilder {
   public SqliteDialect(DatabaseInstance database) : base(database) {
   }

   protected override string GetTableName() {
      return "nvarchar(100000)";
   }

   protected override string GetColumnName(string name) {
      return name;
   }

   protected override string BuildAssignment(IDbRecord record, string column, string value) {
      return value;
   }

   protected override string BuildSelectText(string tableName, string columnName, string columnType) {
      // Table t, column id and type int give "CREATE TEMP TABLE t (id int PRIMARY KEY) WITHOUT
      // ROWID"; the key rejects duplicate values.
      return "CREATE TEMP TABLE " + tableName + " (" + columnName + " " + columnType + " PRIMARY KEY) WITHOUT ROWID";
   }

   protected override DbParameter CreateParameter(string name, object value) {
      return new SQLiteParameter(name, value);
   }
}
