/*
 * Holds the autorun application records for one system-file profile and stamps each record with
 * the profile's id and disk id as it is added. Saving writes the origin files, records and
 * artifact entries inside one transaction. It then queues the records' keys, writes them through
 * an EvidenceWriter and finishes with the base save. Deletion clears base data before removing the
 * AutorunApplication rows for this profile id.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using Fennetor.IO.Model;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Autorun;
using EvidenceCenter.DataModel.SystemFiles;

namespace EvidenceCenter.DataModel.Profiles;

public sealed class AutorunApplicationProfile : SystemFileProfile
{
    private readonly List<AutorunApplication> apps = new List<AutorunApplication>();

    public AutorunApplicationProfile()
    {
    }

    public AutorunApplicationProfile(IProfileSearchStrategy options, FileInfo path, string name) 
        : base(SystemFileType.AutorunApp, options, path, name)
    {
    }

    /// <summary>
    /// Unlike the file constructor, this casts options to IProgressHolder to pass its Progress, so
    /// options lacking that interface throw InvalidCastException.
    /// </summary>
    public AutorunApplicationProfile(IProfileSearchStrategy options, DirectoryInfo path, string name)
        : base(SystemFileType.AutorunApp, ((IProgressHolder)options).Progress, path.FullName, name)
    {
    }

    public IReadOnlyList<AutorunApplication> GetAutorunApplications()
    {
        return this.apps;
    }

    /// <summary>
    /// Id and disk id are read at call time, so later changes to this profile's Id are not
    /// reflected in records already added.
    /// </summary>
    public void AddAutorunApplication(AutorunApplication app)
    {
        ((ProfileRecord2<AutorunApplication>)app).SetProfileId(this.Id);
        ((DiskBackedEntity<AutorunApplication>)app).SetDiskId(this.GetDiskId());

        this.apps.Add(app);
    }

    public override int ProfileTypeId
    {
        get
        {
            return 34;
        }
    }
    
    public override void DeleteAllData(IProgressSink taskProgressHolder)
    {
        base.DeleteAllData(taskProgressHolder);
        // Base data is cleared first; rows are matched only by ProfileId.
        ModelHelper.DeleteWhere("AutorunApplication", SqlExpression.Equal("ProfileId", this.Id, null));
    }

    public override void SaveHistory(IProgressSink taskProgressHolder)
    {
        var session = AppServices.GetPrimaryFilter();
        // The profile's origin files and its applications are written in one transaction, so a
        // failure leaves neither.
        session.RunWithTransaction(dbt => 
        {
            this.AttachNotStoredFiles(dbt);
            session.ModelHelper.InsertEnumerableInTransaction(dbt, (IEnumerable<IDbRecord>)this.apps);
            ArtifactEntry.SaveAll<AutorunApplication>(session, dbt, this.apps);
        });

        // Reached only after the transaction block has returned.
        ProfileWorkQueue.EnqueueKeys((IEnumerable<IProfileItemKeyAbstraction>)this.apps);

        using (var saveContext = new EvidenceWriter())
        {
            saveContext.SaveAutorunApplications((IEnumerable<IAutorunApplication>)this.apps);
        }
        
        // The base save runs after this profile's own records are stored.
        base.SaveHistory(taskProgressHolder);
    }

    public override Profile CreateInstance()
    {
        AutorunApplicationProfile profile = null;
        
        var fileInfo = FileInfoModel.Create(Path, 0ul, 0ul);
        try
        {
            // A missing file yields null, and the finally block still disposes the file model.
            if (!fileInfo.Exists)
                return null;
            
            profile = CopyPropertiesTo<AutorunApplicationProfile>(new AutorunApplicationProfile(GetAnalyzerOptions(), fileInfo, DisplayName));
        }
        finally
        {
            (fileInfo as IDisposable)?.Dispose();
        }
        
        return profile;
    }
}
