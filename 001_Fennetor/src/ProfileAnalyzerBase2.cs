/*
 * Base for profile analyzers that binds itself to one typed profile and a store built for that
 * profile, then runs a start or finish hook against it. Both lifecycle overrides go through
 * ProcessProfile, which checks the profile's type, attaches it, runs the hook under a
 * logged-failure wrapper, copies the accumulated status and disposes the store. ProcessItems saves
 * a batch of entries and makes the first one this analyzer's own profile. It then runs
 * GetNewestFile on this analyzer and on a same-type analyzer for each remaining entry, forwarding
 * their progress and update events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.Logging;
using EvidenceCenter.DataModel.Interfaces;

internal abstract class ProfileAnalyzerBase2<T0, T1, T2> : ProfileWrapper2<T0>, IProfileFactory<T1, T2>, ITaskHolder
	where T0 : IProfileEnumerable<T2>
	where T1 : class, IProfileHolder, IDisposable
	where T2 : Profile
{
	private T1 store;

	private T2 profile;

	protected abstract T1 CreateStore(T2 profile, ITaskLogger options);

	protected new T1 Logger
	{
		get
		{
			return this.store;
		}
		private set
		{
			this.store = value;
		}
	}

	protected new T2 CancelProcess
	{
		get
		{
			return this.profile;
		}
		private set
		{
			this.profile = value;
		}
	}

	/// <summary>
	/// A null profile, or one that is not a T2, records a failure and logs an error without calling
	/// the handler; otherwise the profile is attached with a new store and the handler receives it.
	/// </summary>
	private void InvokeHandler(IProfile profile, ITaskLogger options, Action<T2> handler)
	{
		if (profile == null)
		{
			StatusAccumulator.FailureOccurred();
			((IBasicLogger)options).LogError(ProfileHelper.Format("\x6c86", 10), Array.Empty<object>());
			return;
		}
		if (!(profile is T2))
		{
			StatusAccumulator.FailureOccurred();
			((IBasicLogger)options).LogError(ProfileHelper.Format("\x7081", 10), new object[]
			{
				typeof(T2).Name,
				profile.GetType().Name
			});
			return;
		}
		this.Attach((T2)profile, options, default(T1));
		ExceptionHelper.SafeLoggedHandler((IBasicLogger)options, () => handler(this.CancelProcess), StatusAccumulator.FailureOccurred, null);
	}

	/// <summary>
	/// Without a store argument, CreateStore builds one from this profile and logger.
	/// </summary>
	protected void Attach(T2 profile, ITaskLogger options, T1 store = null)
	{
		base.Logger = options;
		this.CancelProcess = profile;
		T1 current = store;
		if (store == null)
		{
			current = this.CreateStore(profile, options);
		}
		this.Logger = current;
	}

	private void ProcessProfile(IProfile profile, ITaskLogger options, Action<T2> handler)
	{
		try
		{
			this.InvokeHandler(profile, options, handler);
		}
		finally
		{
			// Inside finally, so the status is copied and the store disposed even when validation,
			// attaching or the hook throws.
			this.Status = this.StatusAccumulator.Status;
			IDisposable disposable = this.Logger;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	protected virtual void GetNewestFile(T2 profile)
	{
	}

	protected virtual void CurrentTask(T2 profile)
	{
	}

	public sealed override void OnProfileFinished(IProfile profile, ITaskLogger options)
	{
		this.ProcessProfile(profile, options, new Action<T2>(this.CurrentTask));
	}

	public sealed override void OnProfileStarted(IProfile profile, ITaskLogger options)
	{
		this.ProcessProfile(profile, options, new Action<T2>(this.GetNewestFile));
	}

	/// <summary>
	/// Unlike the lifecycle overrides, this leaves the store undisposed and returns it to the
	/// caller. A profile with encrypted data is marked Encrypted and gets the finish hook; any
	/// other profile gets the start hook.
	/// </summary>
	public T1 CreateLegacy2(T2 profile, ITaskLogger options)
	{
		Action<T2> handler;
		if (global::Profile.HasEncryptedData(profile))
		{
			profile.EncryptedDataStatus = SortKind.Encrypted;
			handler = new Action<T2>(this.CurrentTask);
		}
		else
		{
			handler = new Action<T2>(this.GetNewestFile);
		}
		this.InvokeHandler(profile, options, handler);
		return this.Logger;
	}

	protected void ProcessItems(Func<IEnumerable<ProfileEntry>> getItems)
	{
		// Entries are saved against the current profile's disk and partition; an empty result
		// leaves the current profile unchanged.
		IReadOnlyList<ProfileEntry> items = ProfileSaver.SaveProfiles(getItems(), this.CancelProcess.Disk, this.CancelProcess.Partition);
		if (items.Count == 0)
		{
			return;
		}
		IProfile first = items[0].Profile;
		T2 profile = this.CancelProcess;
		// The first saved entry takes over the current profile: its path, then its owner contact
		// when both sides carry an owner, otherwise its display name.
		profile.Path = ((Fennetor.Core.DataModel.Profile.IProfile)first).Path;
		profile.Update();
		if (profile is ProfileWithOwner && first is ProfileWithOwner)
		{
			(profile as ProfileWithOwner).SaveContact(((ProfileWithOwner)first).ProfileOwner, null);
		}
		else
		{
			profile.RenameProfile(((Fennetor.Core.DataModel.Profile.IProfile)first).DisplayName);
		}
		ProfileSaver.SaveProfilesAndWait(items.Skip(1), base.Logger, null);
		foreach (Tuple<T2, ProfileAnalyzerBase2<T0, T1, T2>, bool> entry in this.EnumerateAnalyzers(items.Skip(1)))
		{
			T2 current = entry.Item1;
			ProfileAnalyzerBase2<T0, T1, T2> analyzer = entry.Item2;
			Base.Ui.WPF.SafeExecutor.Execute(() =>
			{
				analyzer.SetEnabled(true);
				try
				{
					analyzer.GetNewestFile(current);
				}
				finally
				{
					// Item3 is false for this analyzer, so it keeps its own subscriptions and
					// store.
					if (entry.Item3)
					{
						analyzer.UnsubscribeProgress(new ProgressCallback(this.FireProgress));
						analyzer.RemoveUpdated(new UpdateHandler(this.FireUpdate));
						analyzer.Logger?.Dispose();
					}
				}
			}, StatusAccumulator.FailureOccurred, null);
			// Each analyzer's status is stored on the analyzer and recorded in the history for its
			// profile.
			analyzer.Status = analyzer.StatusAccumulator.Status;
			ProfileSaver.SetHistoryStatus(current, analyzer.Status);
		}
	}

	private IEnumerable<Tuple<T2, ProfileAnalyzerBase2<T0, T1, T2>, bool>> EnumerateAnalyzers(IEnumerable<ProfileEntry> items)
	{
		// This analyzer comes first, paired with its already attached profile.
		yield return Tuple.Create(this.CancelProcess, this, false);
		foreach (IProfile item in items.Select(x => x.Profile))
		{
			T2 profile = item as T2;
			if (profile == null)
			{
				this.LogFailure(ProfileHelper.Format("", 18), new object[]
				{
					((Fennetor.Core.DataModel.Profile.IProfile)item).Path
				});
				continue;
			}
			ProfileAnalyzerBase2<T0, T1, T2> analyzer = profile.GetAnalyzer() as ProfileAnalyzerBase2<T0, T1, T2>;
			// Entries whose profile is not a T2, or whose analyzer is missing or of a different
			// concrete type, are logged and skipped.
			if (analyzer == null || analyzer.GetType() != this.GetType())
			{
				this.LogFailure(ProfileHelper.Format("", 18), new object[]
				{
					profile.Path
				});
				continue;
			}
			// Because the sequence is lazy, each analyzer is attached only as its tuple is
			// consumed. It shares this analyzer's logger and task, and its progress and update
			// events are forwarded through this one.
			analyzer.Attach(profile, base.Logger, default(T1));
			((AnalysisTaskBase)analyzer).Task = base.Task;
			analyzer.SubscribeProgress(new ProgressCallback(this.FireProgress));
			analyzer.AddUpdated(new UpdateHandler(this.FireUpdate));
			yield return Tuple.Create(profile, analyzer, true);
		}
	}

	protected ProfileAnalyzerBase2()
	{
	}
}
