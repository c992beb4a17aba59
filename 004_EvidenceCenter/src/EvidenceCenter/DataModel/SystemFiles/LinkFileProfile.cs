/*
 * Link-file profile whose copies carry over the original's stored link files, and whose database
 * rows are removed by ProfileId.
 */
using Fennetor.Core.DataModel.Profile;
using EvidenceCenter.DataModel.Profiles;

namespace EvidenceCenter.DataModel.SystemFiles
{
    public sealed class LinkFileProfile : SystemFileFileProfile
    {
        public LinkFileProfile()
        {
        }

        public LinkFileProfile(string displayName) :
            base(global::EvidenceCenter.DataModel.SystemFiles.SystemFileType.LinkFile, 473, displayName)
        {
        }

        /// <summary>
        /// Base cleanup runs first, then every DbFile row whose ProfileId matches this profile is
        /// removed.
        /// </summary>
        public override void BeforeDelete()
        {
            base.BeforeDelete();

            Profile.DeleteItemsByKey("DbFile", new LinkFileProfile[]
            {
                this
            }, "ProfileId");
        }

        /// <summary>
        /// Clears only this profile's MetaPropertyValue rows, between the 0 and 100 progress
        /// reports; unlike BeforeDelete it does not call the base method.
        /// </summary>
        public override void DeleteAllData(IProgressSink taskProgressHolder)
        {
            this.ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);

            Profile.DeleteItemsByKey("MetaPropertyValue", new LinkFileProfile[]
            {
                this
            }, "ProfileId");

            this.ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
        }

        public override int ProfileTypeId => 14;

        /// <summary>
        /// Reports true in every case, without checking any file.
        /// </summary>
        public override bool ExistsOnDisk()
        {
            return true;
        }

        /// <summary>
        /// The copy takes DisplayName and the copied properties, then gets this profile's Option4
        /// files queued on it; they reach the database when the copy's history is saved.
        /// </summary>
        public override Profile CreateInstance()
        {
            var profile = CopyPropertiesTo(new LinkFileProfile(DisplayName));
            LoadFilesOfType(profile, ArtifactCategory.Option4);
            return profile;
        }
    }
}
