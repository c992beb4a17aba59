/*
 * Reports two fixed profile entries in two batches through the base class's ReportProfiles and
 * skips the second batch if cancellation was requested; the sink argument is never read.
 */
using System.Collections.Generic;
using System.Threading;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

public sealed class MessengerProfileSearcher : ProfileSearcher
{
	public MessengerProfileSearcher() : base(AppServices.SecondaryStore)
	{
	}

	protected override void SearchProfiles(ProfileSearcherConfiguration sink, ICancellableTask context)
	{
		List<ProfileEntry> profiles = new List<ProfileEntry>
		{
			new ProfileWrapper(new ImProfile(MessengerType.Adium, null, "path", "adium profile", 0))
		};
		this.ReportProfiles(profiles);
		// The token is checked only after this pause, so a cancel request during it still waits
		// out the full three seconds.
		Thread.Sleep(3000);
		if (context.Token.IsCancellationRequested)
		{
			return;
		}
		profiles = new List<ProfileEntry>
		{
			new ProfileWrapper(new ApplicationProfile(ApplicationType.AndroidAnyDo, null, "path", "android anydo profile"))
		};
		this.ReportProfiles(profiles);
	}
}
