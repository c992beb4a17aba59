/*
 * Provides record access checks and record keys, a console-only logger, a plain title and
 * description holder, and a compiled integer filter. RecordAccess derives an int key from a
 * record's Guid and visit time, and its matching helpers recompute that key rather than storing
 * it. ConsoleLogger sends every message method through LogMessage to Console.WriteLine.
 * DataProfileFilter builds and compiles its predicate once in the static constructor, and Matches
 * reuses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

public static class RecordAccess {
	/// <summary>
	/// Set by the static constructor to the largest AccessLevel value; with only None defined it is
	/// 0.
	/// </summary>
	public static readonly int MaxAccessLevel;

	public enum AccessLevel {
		None = 0,
	}

	/// <summary>
	/// A null record never meets any level; otherwise the record's Id2() value must be at least the
	/// level's integer value.
	/// </summary>
	public static bool MeetsAccessLevel(IHistoryRecord record, AccessLevel level) {
		if (record == null)
		{
			return false;
		}

		return record.Id2() >= (int)level;
	}

	public static int ComputeRecordHash(this IHistoryRecord record) {
		return ComputeKey(record.Guid(), record.VisitTime());
	}

	/// <summary>
	/// Mixes the two hashes with the multiplier 397 and XOR, and bumps a result of 0 to 1, so the
	/// key is never 0. For example, a guid hash of 1 and a time hash of 397 give 397 ^ 397 = 0,
	/// which is returned as 1.
	/// </summary>
	public static int ComputeKey(Guid guid, DateTime time) {
		int num = default(int);
		num = guid.GetHashCode() * 397 ^ time.GetHashCode();
		if (num == 0)
		{
			num++;
		}
		return num;
	}

	public static bool MatchesRecord(this int key, IHistoryRecord record) {
		return key.MatchesKey(record.Guid(), record.VisitTime());
	}

	/// <summary>
	/// Compares by recomputing the key, so distinct records whose hashes collide also match.
	/// </summary>
	public static bool MatchesKey(this int key, Guid guid, DateTime time) {
		return key == ComputeKey(guid, time);
	}

	static RecordAccess() {
		MaxAccessLevel = Enumerable.Max(Enumerable.Cast<int>((IEnumerable)Enum.GetValues(typeof(AccessLevel))));
	}
}
public class ConsoleLogger : ITaskLogger, IBasicLogger {
	private string logFile;

	private ILabeledItem currentObject;

	private bool isTraceEnabled;

	public void LogMessage(string message, params object[] arguments)
	{
		Console.WriteLine(message, arguments);
	}

	public void LogDebugMessage(string message, params object[] arguments)
	{
		LogMessage(message, arguments);
	}

	public void Trace(string message, params object[] arguments)
	{
		LogMessage(message, arguments);
	}

	public void LogError(string message, params object[] arguments)
	{
		LogMessage(message, arguments);
	}

	public void LogError(string message, Exception e, params object[] arguments)
	{
		LogMessage(message, arguments);
	}

	public string LogFile
	{
		get
		{
			return logFile;
		}
		private set
		{
			logFile = value;
		}
	}

	public ILabeledItem CurrentObject
	{
		get
		{
			return currentObject;
		}
		set
		{
			currentObject = value;
		}
	}

	/// <summary>
	/// The delegate is not invoked; only the message is written.
	/// </summary>
	public void LogMessage(string message, Action delegateToDump)
	{
		LogMessage(message);
	}

	public void StartTask(IAnalysisTask task)
	{
	}

	public void WriteHeader(string header)
	{
	}

	public bool IsTraceEnabled
	{
		get
		{
			return isTraceEnabled;
		}
		private set
		{
			isTraceEnabled = value;
		}
	}

	public void Flush()
	{
	}

	public event EventHandler<MessageEventArgs> MessageWritten;
}
public sealed class ReportMetadata {
	private string title;

	private string description;

	public string GetTitle()
	{
		return title;
	}

	public void SetTitle(string value)
	{
		title = value;
	}

	public string GetDescription()
	{
		return description;
	}

	public void SetDescription(string value)
	{
		description = value;
	}
}
public static class DataProfileFilter {
	private static readonly ParameterExpression parameter;

	private static readonly Expression condition;

	private static readonly Func<int, bool> predicate;

	/// <summary>
	/// parameter must be assigned before BuildCondition runs, because BuildCondition reads the
	/// static field; in the other order Expression.Equal would receive null and throw.
	/// </summary>
	static DataProfileFilter() {
		int key = 7;
		parameter = Expression.Variable(typeof(int), ProfileHolder.DecodeString("", key));
		condition = BuildCondition(DataProfileType.Unknown);
		predicate = CompileFilter(condition, parameter);
	}

	private static Func<int, bool> CompileFilter(Expression body, ParameterExpression argument) {
		return Expression.Lambda<Func<int, bool>>(body, new ParameterExpression[1] { argument }).Compile();
	}

	private static Expression BuildCondition(DataProfileType type) {
		return Expression.Equal(parameter, Expression.Constant((int)type));
	}

	/// <summary>
	/// True only when type casts to the same int as DataProfileType.Unknown.
	/// </summary>
	public static bool Matches(DataProfileType type) {
		return predicate((int)type);
	}
}
