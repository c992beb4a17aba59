/*
 * Gives readable string names to the class's numbered storage slots ExtraDetail19 through
 * ExtraDetail43, one slot per property, covering message, file, contact and social-profile
 * details. Each getter and setter only forwards to its slot, so reading or writing a property and
 * reading or writing that slot act on the same value. No value is parsed, converted or checked on
 * the way.
 */
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;

namespace ForensicCarver.KeyAbstractions.Data
{
    public sealed partial class DataAbstraction : ArtifactModelBase<DataAbstraction>, IDataAbstraction, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, ArtifactRecord, IAttachmentHolder
    {
        /// <summary>
        /// Maps to slot 19. A value set here is seen by any code that reads ExtraDetail19 directly,
        /// and the reverse also holds.
        /// </summary>
        public string Participants
        {
            get { return ExtraDetail19; }
            set { ExtraDetail19 = value; }
        }

        public string Reason
        {
            get { return ExtraDetail20; }
            set { ExtraDetail20 = value; }
        }

        public string Account
        {
            get { return ExtraDetail21; }
            set { ExtraDetail21 = value; }
        }

        public string Protocol
        {
            get { return ExtraDetail22; }
            set { ExtraDetail22 = value; }
        }

        /// <summary>
        /// UTF8Data and UnicodeData use separate slots 23 and 24. Neither is derived from the
        /// other, and no encoding conversion happens here.
        /// </summary>
        public string UTF8Data
        {
            get { return ExtraDetail23; }
            set { ExtraDetail23 = value; }
        }

        public string UnicodeData
        {
            get { return ExtraDetail24; }
            set { ExtraDetail24 = value; }
        }

        public string FileName
        {
            get { return ExtraDetail25; }
            set { ExtraDetail25 = value; }
        }

        /// <summary>
        /// The size is kept as text, so a caller that needs a number must parse it and handle empty
        /// or malformed values itself.
        /// </summary>
        public string FileSize
        {
            get { return ExtraDetail26; }
            set { ExtraDetail26 = value; }
        }

        public string Bcc
        {
            get { return ExtraDetail27; }
            set { ExtraDetail27 = value; }
        }

        public string ProfilePhoto
        {
            get { return ExtraDetail28; }
            set { ExtraDetail28 = value; }
        }

        public string Email
        {
            get { return ExtraDetail29; }
            set { ExtraDetail29 = value; }
        }

        public string FirstName
        {
            get { return ExtraDetail30; }
            set { ExtraDetail30 = value; }
        }

        public string LastName
        {
            get { return ExtraDetail31; }
            set { ExtraDetail31 = value; }
        }

        public string RecipientId
        {
            get { return ExtraDetail32; }
            set { ExtraDetail32 = value; }
        }

        /// <summary>
        /// Name has its own slot 33. It is not built from FirstName and LastName, so all three can
        /// disagree.
        /// </summary>
        public string Name
        {
            get { return ExtraDetail33; }
            set { ExtraDetail33 = value; }
        }

        public string ScreenName
        {
            get { return ExtraDetail34; }
            set { ExtraDetail34 = value; }
        }

        public string Description
        {
            get { return ExtraDetail35; }
            set { ExtraDetail35 = value; }
        }

        public string DefaultProfile
        {
            get { return ExtraDetail36; }
            set { ExtraDetail36 = value; }
        }

        public string Following
        {
            get { return ExtraDetail37; }
            set { ExtraDetail37 = value; }
        }

        /// <summary>
        /// The time is stored as plain text. No date format is applied or checked.
        /// </summary>
        public string CreationTime
        {
            get { return ExtraDetail38; }
            set { ExtraDetail38 = value; }
        }

        /// <summary>
        /// FollowersCount, FriendsCount, ListedCount, FavoritesCount and RetweetCount are all
        /// strings. Comparing them as text sorts "9" after "10", so parse them before any numeric
        /// comparison.
        /// </summary>
        public string FollowersCount
        {
            get { return ExtraDetail39; }
            set { ExtraDetail39 = value; }
        }

        public string FriendsCount
        {
            get { return ExtraDetail40; }
            set { ExtraDetail40 = value; }
        }

        public string ListedCount
        {
            get { return ExtraDetail41; }
            set { ExtraDetail41 = value; }
        }

        public string FavoritesCount
        {
            get { return ExtraDetail42; }
            set { ExtraDetail42 = value; }
        }

        /// <summary>
        /// Slot 43 is the highest slot mapped by these properties.
        /// </summary>
        public string RetweetCount
        {
            get { return ExtraDetail43; }
            set { ExtraDetail43 = value; }
        }
    }
}
