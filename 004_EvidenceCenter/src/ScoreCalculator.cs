/*
 * Computes an integer score for one connection by averaging a source-level weight with an attempt
 * ratio and a duration ratio.
 */
using System;
using System.Collections.Generic;

public static class ScoreCalculator
{
	public const Int32 MaxScore = 20;

	private const Int32 RelativeKfactor = 5;
	private const Double TimeStep = 900d;
	private static readonly Dictionary<ReportLevel, Int32> SourcesMap = new Dictionary<ReportLevel, Int32>
	{
		{ ReportLevel.Code0, 100 },
		{ ReportLevel.Code1, 90 },
		{ ReportLevel.Code2, 80 },
		{ ReportLevel.Code3, 60 },
		{ ReportLevel.Code4, 50 }
	};

	public static Int32 Calculate(ContactStatistics statistics, ContactConnectionStatistics connection)
	{
		if (statistics == null)
			return 0;

		if (connection == null)
			return 0;

		// A ReportLevel missing from the map makes the dictionary indexer throw
		// KeyNotFoundException.
		Double weight = SourcesMap[connection.GetStatistics()];
		Int32 sum = 1;
		Int32 clicks = statistics.GetCallCount();
		var contactDuration = (statistics.GetLastSeen() - statistics.GetFirstSeen()).TotalSeconds;
		Int32 attempts = connection.GetAttempts();
		var connDuration = (connection.GetLastSeen() - connection.GetFirstSeen()).TotalSeconds;

		if (connDuration < 0.0)
			return 0;

		// Fewer than 5 calls, or a contact span under 900 seconds, returns 20 without any
		// averaging.
		if (clicks < RelativeKfactor)
			return 20;

		if (contactDuration < TimeStep)
			return 20;

		weight += (Double)attempts / clicks * 100;
		sum++;

		if (contactDuration > 0.0)
		{
			weight += connDuration / contactDuration * 100;
			sum++;
		}

		// Example: Code1 gives 90, and 5 attempts over 10 calls adds 50. A 1800-second connection
		// over a 3600-second contact span adds another 50, so 190 / 3 is about 63.3 before
		// rounding.
		return NumericHelpers.RoundToInt(weight / sum);
	}
}
