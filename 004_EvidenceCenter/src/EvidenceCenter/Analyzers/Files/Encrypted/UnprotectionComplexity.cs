/*
 * Ranks how hard removing a file's protection is, with implicit values 0 (NotProtected) through 6
 * (Unsupported) in declared order.
 */
using Fennetor.Core.Logging;
using EvidenceCenter.Database;
using ElsaTia;
using ElsaTia.Xiaomi;

namespace EvidenceCenter.Analyzers.Files.Encrypted
{
	public enum UnprotectionComplexity
	{
		NotProtected,
		Instant,
		Fast,
		FastBruteForce,
		MediumBruteForce,
		SlowBruteForce,
		Unsupported
	}
}
