/*
 * Base for profile analyzers whose per-profile store is a ContactSearchTask. CreateStore is
 * sealed, so every subclass builds its store the same way.
 */
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

internal abstract class ProfileTaskBase<TSource> : ProfileAnalyzerBase2<TSource, ContactSearchTask, ApplicationProfile> where TSource : IProfileEnumerable<ApplicationProfile>
{
	protected sealed override ContactSearchTask CreateStore(EvidenceCenter.DataModel.Interfaces.ApplicationProfile profile, ITaskLogger options)
	{
		// Uses the task logger as the store's logger, with no parent and with ownsProfile set to
		// true.
		return new ContactSearchTask(profile, StatusAccumulator, options, null, true);
	}
}
