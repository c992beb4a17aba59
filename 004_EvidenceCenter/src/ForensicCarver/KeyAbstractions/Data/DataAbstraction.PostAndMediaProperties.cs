/*
 * Gives readable names to the consecutive string slots ExtraDetail44 through ExtraDetail68 of
 * DataAbstraction, one property per slot. Every getter returns its slot and every setter writes it
 * unchanged, so the property and the slot always hold the same value. No property keeps state of
 * its own, and no two of them share a slot. Their values can be read and written in any order.
 */
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;

namespace ForensicCarver.KeyAbstractions.Data
{
    public sealed partial class DataAbstraction : ArtifactModelBase<DataAbstraction>, IDataAbstraction, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, ArtifactRecord, IAttachmentHolder
    {
        /// <summary>
        /// The count is kept as a string and passed through without parsing, so a caller that needs
        /// a number must convert it.
        /// </summary>
        public string StatusesCount
        {
            get => ExtraDetail44;
            set => ExtraDetail44 = value;
        }

        public string Location
        {
            get => ExtraDetail45;
            set => ExtraDetail45 = value;
        }

        public string Place
        {
            get => ExtraDetail46;
            set => ExtraDetail46 = value;
        }

        /// <summary>
        /// Geo and Coordinates use separate slots, 47 and 48. Writing one leaves the other as it
        /// was.
        /// </summary>
        public string Geo
        {
            get => ExtraDetail47;
            set => ExtraDetail47 = value;
        }

        public string Coordinates
        {
            get => ExtraDetail48;
            set => ExtraDetail48 = value;
        }

        public string Source
        {
            get => ExtraDetail49;
            set => ExtraDetail49 = value;
        }

        public string Favorited
        {
            get => ExtraDetail50;
            set => ExtraDetail50 = value;
        }

        public string Urls
        {
            get => ExtraDetail51;
            set => ExtraDetail51 = value;
        }

        public string UserMentions
        {
            get => ExtraDetail52;
            set => ExtraDetail52 = value;
        }

        public string InReplyToUserId
        {
            get => ExtraDetail53;
            set => ExtraDetail53 = value;
        }

        public string InReplyToScreenName
        {
            get => ExtraDetail54;
            set => ExtraDetail54 = value;
        }

        public string InReplyToStatusId
        {
            get => ExtraDetail55;
            set => ExtraDetail55 = value;
        }

        /// <summary>
        /// Each accessor only forwards to its slot. Moving a property to another ExtraDetail number
        /// changes where its value is stored, while data already in the old slot stays there.
        /// </summary>
        public string FieldValue
        {
            get => ExtraDetail56;
            set => ExtraDetail56 = value;
        }

        public string Channel
        {
            get => ExtraDetail57;
            set => ExtraDetail57 = value;
        }

        public string PlayerName
        {
            get => ExtraDetail58;
            set => ExtraDetail58 = value;
        }

        public string SenderGuid
        {
            get => ExtraDetail59;
            set => ExtraDetail59 = value;
        }

        public string ActivePlayer
        {
            get => ExtraDetail60;
            set => ExtraDetail60 = value;
        }

        public string SenderPhoto
        {
            get => ExtraDetail61;
            set => ExtraDetail61 = value;
        }

        public string RecipientPhoto
        {
            get => ExtraDetail62;
            set => ExtraDetail62 = value;
        }

        public string AlbumLink
        {
            get => ExtraDetail63;
            set => ExtraDetail63 = value;
        }

        public string AlbumName
        {
            get => ExtraDetail64;
            set => ExtraDetail64 = value;
        }

        public string TakenAt
        {
            get => ExtraDetail65;
            set => ExtraDetail65 = value;
        }

        /// <summary>
        /// Photos and Files are each a single string. Any list they hold is encoded by whoever sets
        /// them.
        /// </summary>
        public string Photos
        {
            get => ExtraDetail66;
            set => ExtraDetail66 = value;
        }

        public string Files
        {
            get => ExtraDetail67;
            set => ExtraDetail67 = value;
        }

        /// <summary>
        /// Creator takes the last slot in the run, 68, so the 25 properties here cover slots 44 to
        /// 68 without a gap.
        /// </summary>
        public string Creator
        {
            get => ExtraDetail68;
            set => ExtraDetail68 = value;
        }
    }
}
