/*
 * Groups Audio items under one profile and queues them through the FileProfileBase cache. On save
 * it flushes that queue before the base save runs. On delete it runs the base cleanup and then
 * removes the DbFile rows tied to this profile.
 */
using System;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Audio;
using EvidenceCenter.DataModel.Profiles;

public class AudioProfile : FileProfileBase<EvidenceCenter.DataModel.Audio.Audio>
{
    [NonSerialized] internal string TransientNote;

    public override HistoryType HistoryType => HistoryType.AudioProfile;
    public override int ProfileTypeId => 27;

    internal AudioProfile()
    {
    }

    public AudioProfile(string name) : base(name)
    {
    }

    public override bool ExistsOnDisk()
    {
        return true;
    }

    public override void BeforeDelete()
    {
        base.BeforeDelete();
        // Runs after base cleanup and passes this profile as the key for the ProfileId column of
        // DbFile.
        Profile.DeleteItemsByKey("DbFile", new AudioProfile[] { this }, "ProfileId");
    }

    public void ContainsItem(EvidenceCenter.DataModel.Audio.Audio audio)
    {
        base.ContainsItem(audio);
    }

    public void ContainsItem(FileInfo audioFile)
    {
        // Wraps the file in an Audio bound to this profile, then queues it through the base
        // ContainsItem.
        ContainsItem(new EvidenceCenter.DataModel.Audio.Audio(this, audioFile));
    }

    public override void SaveHistory(IProgressSink taskProgressHolder)
    {
        this.ReportProgress(taskProgressHolder, "SavingData", 0);
        ResetPager();
        this.ReportProgress(taskProgressHolder, "SavingData", 100);
        base.SaveHistory(taskProgressHolder);
    }
}
