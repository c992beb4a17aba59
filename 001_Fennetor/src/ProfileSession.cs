/*
 * Wraps a Profile with a logger and an optional progress sink, and registers carved artifacts
 * against their origins. On Dispose it flushes origin files the profile has not yet stored, by
 * running ApplyTransaction inside a transaction supplied by the primary filter. Create it in a
 * using block so that this flush runs after all registrations. The ownsProfile flag is stored and
 * exposed, but no shown member reads it.
 */
using System;
using System.Data;
using EvidenceCenter.Base;
using Fennetor.Core.Logging;
using ArtifactPathes = EvidenceCenter.Base.ArtifactPathes;

public class ProfileSession : IProfileHolder, IDisposable
{
    private readonly Profile profile;
    private readonly bool ownsProfile;
    private readonly IProgressSink settings;
    private readonly IBasicLogger logger;

    protected Profile ActiveProfile
    {
        get
        {
            return profile;
        }
    }

    protected bool OwnsProfile
    {
        get
        {
            return ownsProfile;
        }
    }

    protected IProgressSink Parent
    {
        get
        {
            return settings;
        }
    }

    public IBasicLogger Logger
    {
        get
        {
            return logger;
        }
    }

    public ProfileSession(Profile profile, IBasicLogger logger, IProgressSink settings = null, bool ownsProfile = true)
    {
        this.profile = profile;
        this.logger = logger;
        this.settings = settings;
        this.ownsProfile = ownsProfile;
    }

    /// <summary>
    /// A null artifact or null origin is silently ignored; otherwise both go to
    /// CarvedArtifacts.ExtractArtifact.
    /// </summary>
    public void RegisterArtifact<artifactType>(artifactType artifactToAdd, ArtifactPathes.ArtifactOrigin origin) where artifactType : class, IArtifactRecord2, IKeyAbstraction
    {
        if (artifactToAdd != null && origin != null)
        {
            CarvedArtifacts.ExtractArtifact(artifactToAdd, origin);
        }
    }

    /// <summary>
    /// Builds the origin from the table description and the optional join column, which defaults to
    /// empty; dataHolder must be non-null.
    /// </summary>
    public void RegisterTableArtifact<artifactType>(SqliteOriginFactory dataHolder, artifactType artifactToAdd, ArtifactPathes.ArtifactSQLiteTable artifactDesc, string columnNameIfLikeToJoin = "") where artifactType : class, IArtifactRecord2, IKeyAbstraction
    {
        var artifactPathOrigin = dataHolder.CreateOrigin(artifactDesc, columnNameIfLikeToJoin);
        RegisterArtifact(artifactToAdd, artifactPathOrigin);
    }

    public void ApplyTransaction(IDbTransaction transaction)
    {
        ActiveProfile.AttachNotStoredFiles(transaction);
    }

    /// <summary>
    /// Returns nothing: it opens a transaction only when the profile reports unstored origin files,
    /// so with none the store is not touched.
    /// </summary>
    public void GetProfile()
    {
        if (ActiveProfile.HasNotStoredOriginFiles())
        {
            AppServices.GetPrimaryFilter().RunWithTransaction(ApplyTransaction);
        }
    }

    #region IDisposable Members
    /// <summary>
    /// Overrides should call this base method so that pending origin files are still attached on
    /// disposal.
    /// </summary>
    public virtual void Dispose()
    {
        GetProfile();
    }
    #endregion

    /// <summary>
    /// Exposes the profile only through the IProfileHolder interface, as the IProfile type.
    /// </summary>
    IProfile IProfileHolder.Profile
    {
        get
        {
            return ActiveProfile;
        }
    }
}
