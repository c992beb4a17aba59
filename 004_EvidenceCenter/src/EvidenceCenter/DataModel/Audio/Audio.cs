/*
 * Represents one audio artifact as a DbFile, and every constructor fixes its category to Audio,
 * whether it is built empty, for a profile, from a file or by name. It reads no extra columns from
 * the database. Its IOrderedItem profile and disk id members forward to the DbFile accessors.
 */
using System;
using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Audio;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Audio
{
    public sealed class Audio : DbFile, IAudio, EvidenceCenter.Base.IMedia, EvidenceCenter.Base.IDbFile, EvidenceCenter.Base.IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IAudioStore, IArchivable
    {
        [NonSerialized] internal string TransientName;


        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.AudioArtifacts;


        public Audio() : base(ArtifactCategory.Audio)
        {
        }

        public Audio(IProfile profile) : base(profile, ArtifactCategory.Audio)
        {
        }

        public Audio(IProfile profile, Fennetor.IO.FileInfo fileInfo) : base(ArtifactCategory.Audio, profile, fileInfo)
        {
        }

        public Audio(IProfile profile, string name) : base(ArtifactCategory.Audio, profile, name)
        {
        }

        /// <summary>
        /// Consumes no reader columns and returns the same instance.
        /// </summary>
        protected override Interfaces.DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            return this;
        }

        /// <summary>
        /// Explicit IOrderedItem members; each one forwards to the matching DbFile accessor.
        /// </summary>
        int IOrderedItem.GetProfileId()
        {
            return this.GetProfileId();
        }

        void IOrderedItem.SetProfileId(int value)
        {
            this.SetProfileId(value);
        }

        int IOrderedItem.GetDiskId()
        {
            return this.GetDiskId();
        }

        void IOrderedItem.SetDiskId(int value)
        {
            this.SetDiskId(value);
        }
    }
}
