/*
 * Profile for prefetch system files. It always reports that it exists on disk. Deleting it removes
 * its MetaPropertyValue rows, and BeforeDelete also removes its DbFile rows. CreateInstance copies
 * properties into a new profile and loads its files of the NotificationArtifact category.
 */
namespace EvidenceCenter.DataModel.SystemFiles
{
    using EvidenceCenter.Base;
    using EvidenceCenter.DataModel.Profiles;
    using System;

    public class PrefetchFileProfile : SystemFileFileProfile
    {
        [NonSerialized]
        internal string Label;

        public PrefetchFileProfile()
        {
        }

        /// <summary>
        /// Passes 0x1ed as the protection type; the base constructor uses the path as the display
        /// name as well.
        /// </summary>
        public PrefetchFileProfile(string path) : base(SystemFileType.PrefetchFile, 0x1ed, path)
        {
        }

        public override void BeforeDelete()
        {
            base.BeforeDelete();
            // Runs after the base BeforeDelete and removes DbFile rows keyed by this profile's
            // ProfileId.
            Profile.DeleteItemsByKey("DbFile", new PrefetchFileProfile[] { this }, "ProfileId");
        }

        public override void DeleteAllData(IProgressSink taskProgressHolder)
        {
            ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);
            Profile.DeleteItemsByKey("MetaPropertyValue", new PrefetchFileProfile[] { this }, "ProfileId");
            ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
        }

        public override int ProfileTypeId
        {
            get
            {
                // Fixed type id, 0x17 (23).
                return 0x17;
            }
        }

        public override bool ExistsOnDisk()
        {
            // Returns true without checking, so callers never treat this profile as missing from
            // disk.
            return true;
        }

        public override Profile CreateInstance()
        {
            // The display name is passed as the new profile's path.
            PrefetchFileProfile newProfile = this.CopyPropertiesTo(new PrefetchFileProfile(this.DisplayName));
            this.LoadFilesOfType(newProfile, ArtifactCategory.NotificationArtifact);
            return newProfile;
        }
    }
}
