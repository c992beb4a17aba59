using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.Base
{
    /// <summary>An artifact that saved attachment files are linked to, under its disk and profile.</summary>
    public interface IAttachmentHost
    {
        int DiskId { get; }

        int ProfileId { get; }

        void AttachFile(DbFile file);

        /// <summary>The holder of the files attached so far, saved with the host.</summary>
        AttachmentHolder AttachsContainer { get; }
    }
}
