/*
 * Builds SQL filter strings for DbFile queries and runs them through the primary session's
 * repository. The filters nest: the profile filter can also exclude FileTypeId 13, the artifact
 * filter adds ECMF mode, and the status filter adds State3. Typed queries instead join the profile
 * filter, without that exclusion, to a FileTypeId equal to the category's integer value.
 */
using Fennetor.Core.DataModel;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;
using System;
using System.Collections.Generic;

public static class ProfileFileQueries
{
    /// <summary>
    /// This is evaluated on every access, and Repository and Sql both go through it, so each use
    /// calls GetPrimaryFilter again.
    /// </summary>
    private static IDatabaseSession Session => AppServices.GetPrimaryFilter();

    private static SqlRepository Repository => Session.ModelHelper;

    private static SqlExpressionBuilder Sql => Session.SqlExpression;

    #region ArtifactMode
    public static string BuildProfileFilter(int profileId, bool checkFileType = true)
    {
        var result = Sql.Equal("ProfileId", profileId, null);
        if (checkFileType)
            return Sql.And(result, Sql.Not(Sql.Equal("FileTypeId", 13, null)));
        return result;
    }
    public static string BuildArtifactFilter(int profileId, bool checkFileType = true) =>
        Sql.And(BuildProfileFilter(profileId, checkFileType), Sql.Equal("ArtifactFileMode", ArtifactFileMode.ECMF, null));
    #endregion ArtifactMode

    #region Status
    public static string BuildStatusFilter(int profileId, bool checkFileType = true) =>
        Sql.And(BuildArtifactFilter(profileId, checkFileType), Sql.Equal("Status", SyncState.State3, null));
    #endregion Status

    #region Array
    /// <summary>
    /// The type exclusion is turned off so that a category whose value is 13 can still match.
    /// </summary>
    public static string BuildTypedFilter(int profileId, ArtifactCategory category) =>
        Sql.And(BuildProfileFilter(profileId, false), BuildFileTypeFilter(category));

    public static IEnumerable<DbFile> GetFilesForProfile(IProfile profile, ArtifactCategory category) =>
        GetFiles(BuildTypedFilter(profile.Id, category), profile);

    public static IEnumerable<DbFile> GetFilesById(int profileId, ArtifactCategory category) =>
        GetFiles(BuildTypedFilter(profileId, category), null);

    public static string BuildFileTypeFilter(ArtifactCategory category) =>
        Sql.Equal("FileTypeId", (int)category, null);

    public static IEnumerable<DbFile> GetFilesByType(ArtifactCategory category, IProfile profile = null) =>
        GetFiles(BuildFileTypeFilter(category), profile);

    /// <summary>
    /// A null profile is passed straight on, as happens for GetFilesById and for the default of
    /// GetFilesByType.
    /// </summary>
    private static IEnumerable<DbFile> GetFiles(string filter, IProfile profile = null) =>
        Repository.EnumerateByCriteria<DbFile>(null, filter, profile, null);
    #endregion Array
}
