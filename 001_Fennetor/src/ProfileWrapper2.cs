/*
 * Turns a profile search strategy into an analyzer. The name, search heuristic, version and folder
 * check are all forwarded to the strategy stored by SetProfile, so SetProfile has to run before
 * any of those members are read.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using Fennetor.Core;

internal abstract class ProfileWrapper2<TProfile> : ProfileAnalyzerBase, IProfileSearchable where TProfile : IProfileSearchStrategy
{
    protected IProfileSearchStrategy Profile
    {
        get
        {
            return this.profile;
        }
    }

    public sealed override string Name
    {
        get
        {
            return this.Profile.DisplayName;
        }
    }

    public sealed override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            return this.Profile.ProfileSearchHeuristic;
        }
    }

    public sealed override AnalyzerVersion Version
    {
        get
        {
            return this.Profile.Version;
        }
    }

    public sealed override bool ProfileIsFolder()
    {
        return this.Profile.ProfileIsFolder();
    }

    /// <summary>
    /// Replaces the stored strategy, so every forwarded member reflects the new one from then on.
    /// </summary>
    public void SetProfile(IProfileSearchStrategy profile)
    {
        this.profile = profile;
    }

    private IProfileSearchStrategy profile;
}
