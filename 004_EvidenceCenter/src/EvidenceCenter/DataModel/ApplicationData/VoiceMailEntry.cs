using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel.ApplicationData
{
    /// <summary>
    /// A voicemail of a call log: stored with the other contact connections, its recording attached
    /// as a file that points back through VoiceMailEntryId.
    /// </summary>
    public sealed class VoiceMailEntry : CommunicationsExchangeWithAttachsBase<VoiceMailEntry>, IVoiceMailEntry, CallRecord, IOrderedItem
    {
        [Obsolete("Used only by ORM")]
        public VoiceMailEntry() { }

        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.VoiceMailEntry; }
        }

        protected override string AttachmentParentIdField
        {
            get { return "VoiceMailEntryId"; }
        }

        protected override void ApplyAttachment(DbFile file, int index)
        {
            file.VoiceMailEntryId = index;
        }

        protected override IEnumerable<ContentFormat> ModelSpecificTypes
        {
            get { return MessageFormatter.GetVoiceMailKinds(); }
        }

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
