/*
 * Binds one shared database instance to a single DbGroup and exposes it through the
 * DatabaseInstanceProtoBase surface. Most members forward straight to the instance, while the
 * execution, transaction and queueing members also pass the stored group, so the instance runs
 * that work for this group. Only the group is written by ProtoBuf. The instance and the
 * SqlRepository built over this wrapper come from the two-argument constructor, or from Merge
 * after deserialization, and must be in place before any member that reads them is used.
 */
namespace EvidenceCenter.Database
{
	[ProtoBuf.ProtoContractAttribute]
	public sealed class DatabaseInstanceWrapper : DatabaseInstanceProtoBase
	{
		/// <summary>
		/// ProtoBuf member 1 and the only serialized state; readonly, so it is fixed at
		/// construction or set by the serializer.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(1, Name = "DbGroup")]
		private readonly DbGroup group;
		/// <summary>
		/// Not part of the contract, so it is null after deserialization until Merge supplies it;
		/// members that read it throw NullReferenceException before then.
		/// </summary>
		private EvidenceCenter.Base.Db.DatabaseInstance instance;
		private SqlRepository modelHelper;
		[System.NonSerialized]
		internal string label;
		public override DbGroup DbGroup
		{
			get
			{
				return group;
			}
		}
		public override string Name
		{
			get
			{
				return group.ToString();
			}
		}
		public override bool IsExportable
		{
			get
			{
				return instance.IsExportable;
			}
		}
		public override DbEngine DbEngine
		{
			get
			{
				return instance.DbEngine;
			}
		}
		public override SqlRepository ModelHelper
		{
			get
			{
				return modelHelper;
			}
		}
		public override SqlStatementBuilder QueryFormatter
		{
			get
			{
				return instance.QueryFormatter;
			}
		}
		public override SqlExpressionBuilder SqlExpression
		{
			get
			{
				return instance.SqlExpression;
			}
		}
		public override QueryFactory SqlExpressionEx
		{
			get
			{
				return instance.SqlExpressionEx;
			}
		}
		/// <summary>
		/// Leaves instance and modelHelper null, so Merge has to run before the wrapper is used.
		/// </summary>
		[System.Obsolete("Used for serialization")]
		public DatabaseInstanceWrapper()
		{
		}
		public DatabaseInstanceWrapper(EvidenceCenter.Base.Db.DatabaseInstance instance, DbGroup group)
		{
			this.group = group;
			this.instance = instance;
			// The repository is given this wrapper rather than the raw instance, so it sees the
			// group-aware members defined here.
			this.modelHelper = new SqlRepository(this, instance.Logger);
		}
		public override void Merge(IDatabaseSession session)
		{
			// Throws InvalidCastException if the session is some other IDatabaseSession type. The
			// group is kept, and the repository is rebuilt so it uses the new instance's Logger.
			this.instance = (EvidenceCenter.Base.Db.DatabaseInstance)session;
			this.modelHelper = new SqlRepository(this, this.instance.Logger);
		}
		public override long Size()
		{
			// Reports the Timestamp of this group's GroupRecord; when Find returns null the result
			// is 0.
			return GroupRecord.Find((IDatabaseSession)instance, group)?.Timestamp ?? 0L;
		}
		public override bool Exists(string name)
		{
			return instance.Exists(name);
		}
		public override DatabaseUpdateStatus CreateQuery()
		{
			return instance.CreateQuery();
		}
		public override DatabaseUpdateStatus BeginTransaction()
		{
			// Returns the instance's version status for this wrapper's group.
			return instance.GetVersionForGroup(group);
		}
		public override DatabaseUpdateStatus GetQueryBuilder()
		{
			return instance.GetQueryBuilder();
		}
		public override System.Data.IDbCommand CreateCommand(string sql, System.Data.IDbTransaction transaction)
		{
			return instance.CreateCommand(sql, transaction);
		}
		public override System.Data.IDbCommand CreateCommandFor(string sql, System.Data.IDbConnection connection, System.Data.IDbTransaction transaction = null)
		{
			return instance.CreateCommandFor(sql, connection, transaction);
		}
		public override System.Data.IDbConnection OpenConnection(bool open = true)
		{
			return instance.OpenConnection(open);
		}
		/// <summary>
		/// The instance runs the delegate for this group and its result is returned; the Run, Query
		/// and Schedule members below follow the same pattern.
		/// </summary>
		public override T Execute<T>(System.Func<T> action)
		{
			return instance.ExecuteInGroup(action, group);
		}
		public override void RunInTransaction(System.Action action)
		{
			instance.RunInGroup(action, group);
		}
		public override void RunWithTransaction(System.Action<System.Data.IDbTransaction> action)
		{
			// Same RunInGroup call as above; the compiler picks the overload that takes an Action
			// of IDbTransaction.
			instance.RunInGroup(action, group);
		}
		public override T QueryWithTransaction<T>(System.Func<System.Data.IDbTransaction, T> action)
		{
			return instance.ExecuteInGroup(action, group);
		}
		public override SignalingAction ScheduleAction(System.Action action)
		{
			return instance.QueueActionInGroup(action, group);
		}
		public override void ReadEach(string sql, System.Action<System.Data.IDataReader> readRow, System.Data.IDbConnection connection = null)
		{
			instance.ReadEach(sql, readRow, connection);
		}
		public override T ReadAll<T>(string sql, System.Func<System.Data.IDataReader, T> read, System.Data.IDbConnection connection = null)
		{
			return instance.ReadAll<T>(sql, read, connection);
		}
		public override object ExecuteScalar2(string sql, System.Data.IDbTransaction transaction = null)
		{
			return instance.ExecuteScalar2(sql, transaction);
		}
		public override object ExecuteScalarOn(string sql, System.Data.IDbConnection connection)
		{
			return instance.ExecuteScalarOn(sql, connection);
		}
		public override object ExecuteWithParameters(string sql, System.Collections.Generic.IReadOnlyList<System.Data.Common.DbParameter> parameters, System.Data.IDbTransaction transaction = null)
		{
			return instance.ExecuteWithParameters(sql, parameters, transaction);
		}
		public override object ExecuteWithParametersOn(string sql, System.Collections.Generic.IReadOnlyList<System.Data.Common.DbParameter> parameters, System.Data.IDbConnection connection)
		{
			return instance.ExecuteWithParametersOn(sql, parameters, connection);
		}
		public override object Unwrap(object value)
		{
			return instance.Unwrap(value);
		}
		/// <summary>
		/// Disposes the wrapped instance itself, which also affects any other holder of that same
		/// instance.
		/// </summary>
		public override void Dispose()
		{
			instance.Dispose();
		}
	}
}
