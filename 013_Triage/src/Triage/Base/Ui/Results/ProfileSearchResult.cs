using System;
using System.Collections.Generic;
using System.Linq;

namespace Triage.Base.Ui.Results
{
	/// <summary>
	/// What one triage profile search found, when it ran and whether the user stopped it. The
	/// found entries are copied when the result is made, so later reads see a fixed list.
	/// </summary>
	public class ProfileSearchResult
	{
		private readonly IReadOnlyCollection<ProfileEntry> _entries;
		private readonly DateTime _started;
		private readonly DateTime _completed;
		private readonly bool _canceled;

		public ProfileSearchResult(IEnumerable<ProfileEntry> entries, DateTime started, DateTime completed, bool canceled)
		{
			_entries = entries.ToList();
			_started = started;
			_completed = completed;
			_canceled = canceled;
		}

		/// <summary>
		/// The search's start and end, which the export writes into its report as the triage
		/// start and end dates.
		/// </summary>
		public DateTime ParsedRam => _started;

		public DateTime ErrorsDuringParsing => _completed;

		public DateTime GetStarted() => _started;

		public DateTime GetCompleted() => _completed;

		public bool IsCanceled() => _canceled;

		public IReadOnlyCollection<ProfileEntry> GetSnapshot() => _entries;

		public IReadOnlyCollection<IProfileSearchResult> GetProfileSearchResults() =>
			_entries.Select(FoundProfile.Create).ToList();
	}
}
