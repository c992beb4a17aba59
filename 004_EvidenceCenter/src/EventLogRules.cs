/*
 * Maps Windows event log channels and event IDs to rules that pick an investigation type and copy
 * named event data values into numbered string and integer slots of an EventLogEntry. The static
 * Info table is searched by TryFindRule: the wildcard entry under the empty-channel key comes
 * first, then the channel's own table, where an AnyEventId entry takes precedence over a specific
 * ID. LookupRule turns a channel and event ID into a ValueNode query, adding any filter the
 * matched rule supplies. TryGetInvestigationType classifies a parsed entry. GetIncidentRules
 * flattens the table for callers.
 */
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

/// <summary>
/// Static class providing the event log rules: investigation types and extracted fields per channel and event ID.
/// </summary>
public static class EventLogRules
{
	/// <summary>
	/// Sentinel channel key for rules that apply to every channel; LookupRule adds no channel
	/// filter for it, and TryFindRule stops after the wildcard check when given it.
	/// </summary>
	public const string EmptyChannel = "";
	/// <summary>
	/// Sentinel event ID meaning every event of a channel; TryFindRule checks it before the exact
	/// ID, and LookupRule adds no event ID filter for it.
	/// </summary>
	public const int AnyEventId = -1;

	/// <summary>
	/// The wildcard entry holds null, so readers must null-check it. String and integer slots are
	/// separate index spaces: for 4624, LogonType goes to integer slot 0 and TargetUserName to
	/// string slot 0. Collection initializers call Add, so a repeated key here would throw during
	/// type initialization.
	/// </summary>
	private static readonly IReadOnlyDictionary<string, IReadOnlyDictionary<int, IEventRule>> Info =
		new Dictionary<string, IReadOnlyDictionary<int, IEventRule>>()
		{
			// For any channel (wildcard)
			{ EmptyChannel, null },

			// Security events

			{ "Security", new Dictionary<int, IEventRule>(){
				{
					4624, new EventRule(IncidentInvestigationType.ExecutionLogSecurity4624) {
						{ "LogonType", (e, v) => e.SetIntField(0, v) },
						{ "TargetUserSid", (e, v) => e.UserSid = v },
						{ "TargetUserName", (e, v) => e.SetStringField(0, v, HasLetter) },
						{ "TargetDomainName", (e, v) => e.SetStringField(1, v, HasLetter) },
						{ "WorkstationName", (e, v) => e.SetStringField(2, v, HasLetter) },
						{ "IpAddress", (e, v) => e.SetStringField(3, v, IsNumeric) },
						{ "IpPort", (e, v) => e.SetIntField(1, v) },
					}
				},
				{
					4625, new EventRule(IncidentInvestigationType.ExecutionLogSecurity4625) {
						{ "LogonType", (e, v) => e.SetIntField(0, v) },
						{ "TargetUserSid", (e, v) => e.UserSid = v },
						{ "TargetUserName", (e, v) => e.SetStringField(0, v, HasLetter) },
						{ "TargetDomainName", (e, v) => e.SetStringField(1, v, HasLetter) },
						{ "WorkstationName", (e, v) => e.SetStringField(2, v, HasLetter) },
						{ "IpAddress", (e, v) => e.SetStringField(3, v, IsNumeric) },
						{ "IpPort", (e, v) => e.SetIntField(1, v) },
						{ "FailureReason", (e, v) => e.SetStringField(4, v) },
					}
				},

				// Persistence events

				{
					4697, new EventRule(IncidentInvestigationType.PersistenceLogSecurity4697)
					{
						{ "ServiceName", (e, v) => e.SetStringField(0, v, HasLetter) },
						{ "ServiceFileName", (e, v) => e.SetStringField(1, v, HasLetter) },
						{ "ServiceType", (e, v) => e.SetStringField(2, v) },
						{ "ServiceStartType", (e, v) => e.SetStringField(3, v) },
					}
				},
			}
			},

			// System events
			{ "System", new Dictionary<int, IEventRule>(){
				{
					7045, new EventRule(IncidentInvestigationType.ExecutionLogSystem7045)
					{
						{ "ServiceName", (e, v) => e.SetStringField(0, v, HasLetter) },
						{ "ImagePath", (e, v) => e.SetStringField(1, v, HasLetter) },
						{ "ServiceType", (e, v) => e.SetStringField(2, v) },
						{ "StartType", (e, v) => e.SetStringField(3, v) },
					}
				}
			}
			},

			// Task events
			{ "Microsoft-Windows-TaskScheduler/Operational", new Dictionary<int, IEventRule>(){
				{
					129, new EventRule(IncidentInvestigationType.ExecutionLogTaskScheduler129)
					{
						{ "TaskName", (e, v) => e.SetStringField(0, v, HasLetter) },
						{ "Path", (e, v) => e.SetStringField(1, v, HasLetter) },
					}
				},
			}
			},
			// Windows Defender
			{ "Microsoft-Windows-Windows Defender/Operational", new Dictionary<int, IEventRule>()
			{
				{
					1116, new EventRule(IncidentInvestigationType.ExecutionLogDefender1116)
					{
						{ "Name", (e, v) => e.SetStringField(0, v, HasLetter) },
						{ "Path", (e, v) => e.SetStringField(1, v, HasLetter) },
						{ "Category", (e, v) => e.SetStringField(2, v) },
						{ "Process Name", (e, v) => e.SetStringField(3, v, HasLetter) },
					}
				},
			}
			},
			// Windows PowerShell
			{ "Windows PowerShell", new Dictionary<int, IEventRule>(){
				{
					600, new PowerShellRule()
					{
						{ "HostApplication", (e, v) => e.SetStringField(0, v, HasLetter) },
					}
				},
			}
			},

			// Terminal server
			{ "Microsoft-Windows-TerminalServices-LocalSessionManager/Operational", new Dictionary<int, IEventRule>(){
				{
					AnyEventId, new LocalSessionRule()
					{
						{ "User", (e, v) => e.SetStringField(0, v, HasLetter) },
						{ "SessionID", (e, v) => e.SetIntField(0, v) },
						{ "Address", (e, v) =>
							{
								// Empty values and the literal LOCAL are dropped, leaving string
								// slot 1 unset, which is the slot LocalSessionRule inspects when
								// classifying.
								if (string.IsNullOrEmpty(v) || "LOCAL".Equals(v))
									return;
								e.SetStringField(1, v);
							}
						},
					}
				},
			}
			},

			{ "Microsoft-Windows-TerminalServices-RemoteConnectionManager/Operational", new Dictionary<int, IEventRule>(){
				{
					1149, new EventRule(IncidentInvestigationType.ExecutionLogRemoteConnection1149, true)
					{
						{ "Param1", (e, v) => e.SetStringField(0, v) },
						{ "Param2", (e, v) => e.SetStringField(1, v) },
						{ "Param3", (e, v) => e.SetStringField(2, v) },
					}
				},
			}
			},
		};

	/// <summary>
	/// A null filter accepts any value. A rejected value leaves the slot as it was; for example,
	/// HasLetter rejects "-".
	/// </summary>
	private static void SetStringField(this EventLogEntry entry, int index, string value, Predicate<string> filter = null)
	{
		if (filter != null && !filter(value))
			return;

		entry.SetStringItem(index, value);
	}

	/// <summary>
	/// True when at least one character is a letter, so "-" and "0" fail and "WIN-PC" passes.
	/// </summary>
	private static bool HasLetter(string value)
	{
		if (value == null)
			return false;

		return value.Any(char.IsLetter);
	}

	private static bool IsNumeric(string value)
	{
		if (value == null)
			return false;

		return value.All(c => char.IsDigit(c) || c == '.' || char.IsWhiteSpace(c));
	}

	/// <summary>
	/// Null or non-numeric text makes TryParse return false, so the integer slot is left unset.
	/// </summary>
	private static void SetIntField(this EventLogEntry entry, int index, string value)
	{
		if (int.TryParse(value, out var number))
			entry.SetIntItem(index, number);
	}

	/// <summary>
	/// Yields one (channel, event ID, type) tuple per table rule. It skips the null wildcard entry
	/// and rules whose fixed type is Execution. The local session rule is listed with AnyEventId as
	/// its ID.
	/// </summary>
	public static IEnumerable<Tuple<string, int, IncidentInvestigationType>> GetIncidentRules()
	{
		return Info
			.Where(channel => channel.Value != null)
			.SelectMany(channel => channel.Value.Select(rule =>
				new Tuple<string, int, IncidentInvestigationType>(channel.Key, rule.Key, rule.Value.GetInvestigationType())))
			.Where(rule => rule.Item3 != IncidentInvestigationType.Execution);
	}

	/// <summary>
	/// Builds the query from the inputs first, then merges in the matched rule's own filter.
	/// ("System", 7045) yields Channel merged with EventId, because plain EventRule supplies no
	/// filter. ("Windows PowerShell", 600) also merges a filter on string slot 0.
	/// </summary>
	public static ValueNode LookupRule(string channel, int eventId)
	{
		ValueNode channelFilter = EmptyChannel.Equals(channel) ? null : EntityLookup.Inspect("Channel", channel);
		ValueNode eventIdFilter = eventId == AnyEventId ? null : EntityLookup.Inspect("EventId", eventId);

		ValueNode filter;
		if (channelFilter != null)
			filter = eventIdFilter != null ? EntityLookup.Merge(channelFilter, eventIdFilter) : channelFilter;
		else
			filter = eventIdFilter;

		if (!TryFindRule(channel, eventId, out var rule))
			return filter;

		var ruleFilter = rule.GetEventFilter();
		if (ruleFilter == null)
			return filter;

		return EntityLookup.Merge(filter, ruleFilter);
	}

	/// <summary>
	/// An entry without an event ID never matches and leaves rule null; otherwise the ID is cast to
	/// int.
	/// </summary>
	public static bool TryFindRule(IEventLogEntry entry, out IEventRule rule)
	{
		rule = null;
		if (!entry.EventId.HasValue)
			return false;

		return TryFindRule(entry.Channel, (int)entry.EventId.Value, out rule);
	}

	/// <summary>
	/// The search order is the wildcard table, then the channel's AnyEventId rule, then the exact
	/// ID. Because of this, any event from the LocalSessionManager channel matches its single rule.
	/// The indexer cannot throw, because the empty-channel key is always present.
	/// </summary>
	private static bool TryFindRule(string channel, int eventId, out IEventRule rule)
	{
		var rules = Info[EmptyChannel];
		rule = null;

		if (rules != null && rules.TryGetValue(eventId, out rule))
			return true;

		if (channel == null || EmptyChannel.Equals(channel))
			return false;

		if (!Info.TryGetValue(channel, out rules))
			return false;

		if (rules.TryGetValue(AnyEventId, out rule))
			return true;

		return rules.TryGetValue(eventId, out rule);
	}

	/// <summary>
	/// A found rule still may classify the entry as None, for example a PowerShell entry whose
	/// string slot 0 was never set. The method returns true in that case.
	/// </summary>
	public static bool TryGetInvestigationType(EventLogEntry entry, out IncidentInvestigationType type)
	{
		if (TryFindRule(entry, out var rule))
		{
			type = rule.Classify(entry);
			return true;
		}

		type = IncidentInvestigationType.None;
		return false;
	}

	/// <summary>
	/// A rule is a read-only map from event data field name to a setter, plus classification, query
	/// filter, a per-field handler and a remote flag.
	/// </summary>
	public interface IEventRule : IReadOnlyDictionary<string, Action<EventLogEntry, string>>
	{
		IncidentInvestigationType GetInvestigationType();

		IncidentInvestigationType Classify(EventLogEntry entry);

		ValueNode GetEventFilter();

		Action<EventLogEntry, int, string> GetHandler();

		bool IsRemote();
	}

	#region IEventRule field extraction helpers

	/// <summary>
	/// Base rule with a fixed type. Its default Classify ignores the entry, and its default filter
	/// and handler are null.
	/// </summary>
	private class EventRule : Dictionary<string, Action<EventLogEntry, string>>, IEventRule
	{
		private readonly IncidentInvestigationType _type;
		private readonly bool _isRemote;

		public EventRule(IncidentInvestigationType type, bool isRemote = false)
		{
			_type = type;
			_isRemote = isRemote;
		}

		#region IEventRule implementation

		public IncidentInvestigationType GetInvestigationType()
		{
			return _type;
		}

		public virtual IncidentInvestigationType Classify(EventLogEntry evt)
		{
			return GetInvestigationType();
		}

		public virtual ValueNode GetEventFilter()
		{
			return null;
		}

		public virtual Action<EventLogEntry, int, string> GetHandler()
		{
			return null;
		}

		public bool IsRemote()
		{
			return _isRemote;
		}

		#endregion

		/// <summary>
		/// Gives None when the string slot at the given index is null, and the fixed type
		/// otherwise. This makes classification depend on whether extraction filled that slot.
		/// </summary>
		protected IncidentInvestigationType ResolveType(EventLogEntry entry, int eventDataFieldIndexOfType)
		{
			if (entry.GetStringAt(eventDataFieldIndexOfType) == null)
				return IncidentInvestigationType.None;

			return GetInvestigationType();
		}

		/// <summary>
		/// Filters on the stored key of the given string slot.
		/// </summary>
		protected static ValueNode CreateFilter(int index)
		{
			return EntityLookup.GetByKey(EventLogEntry.StringItemKey(index));
		}

	}
	#endregion

	#region special extractors for complex records

	/// <summary>
	/// Marked remote and keyed by AnyEventId. It yields its type only when string slot 1, the
	/// Address slot, was set.
	/// </summary>
	private class LocalSessionRule : EventRule
	{
		public LocalSessionRule() : base(IncidentInvestigationType.ExecutionLogLocalSession, true)
		{
		}

		public override IncidentInvestigationType Classify(EventLogEntry evt)
		{
			return ResolveType(evt, 1);
		}

		public override ValueNode GetEventFilter()
		{
			return CreateFilter(1);
		}
	}
	/// <summary>
	/// Classification and query both depend on string slot 0, which the HostApplication setter
	/// fills only when the value contains a letter.
	/// </summary>
	private class PowerShellRule : EventRule
	{
		public PowerShellRule(): base(IncidentInvestigationType.ExecutionLogPowerShell600, false)
		{
		}
		public override IncidentInvestigationType Classify(EventLogEntry evt)
		{
			return ResolveType(evt, 0);
		}

		public override ValueNode GetEventFilter()
		{
			return CreateFilter(0);
		}

		public override Action<EventLogEntry, int, string> GetHandler()
		{
			return HandleField;
		}

		/// <summary>
		/// Splits the text on CR, LF and tab, then each piece on '='. A piece needs exactly two
		/// parts, so "a=b=c" is skipped. The key must equal a field name under the default
		/// comparer. Spaces are not split off, so " HostApplication=x" does not match.
		/// </summary>
		private void TryExtractFrom(EventLogEntry evt, string str)
		{
			if (string.IsNullOrEmpty(str))
				return;

			var lines = str.Split(new[] { '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			for (var i = 0; i < lines.Length; ++i)
			{
				var parts = lines[i].Split(new[] { '=' }, StringSplitOptions.None);
				if (parts.Length != 2)
					continue;
				if (!TryGetValue(parts[0], out Action<EventLogEntry, string> setter))
					continue;

				setter(evt, parts[1]);
			}
		}

		/// <summary>
		/// Ignores every value except the one its caller passes with index 2, which is parsed for
		/// key=value lines.
		/// </summary>
		private void HandleField(EventLogEntry evt, int index, string str)
		{
			if (index != 2)
				return;

			TryExtractFrom(evt, str);
		}
	}
	#endregion
}
