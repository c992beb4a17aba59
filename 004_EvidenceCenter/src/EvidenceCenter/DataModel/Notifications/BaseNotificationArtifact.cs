/*
 * Models a stored notification record in the NotificationArtifact table and turns database rows
 * back into typed notification objects. Saving works through two parallel lists, one of column
 * names and one of their values, each added after the base class's own lists. Loading reads the
 * NotificationType column first and picks a subclass instance for known kinds, or keeps the
 * current object otherwise. It then copies the shared columns onto that instance and lets the base
 * class fill its own columns on it. Tile and toast subclasses fix their kind and store no columns
 * of their own.
 */
using System;
using System.Data;
using System.Linq;
using Fennetor.Core;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Notifications
{
    public class BaseNotificationArtifact : ArtifactModelBase<BaseNotificationArtifact>, INotificationArtifactBase,
        IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
    {
        private ConnectionState2 notificationType;
        private string tag;
        private string text;
        private string applicationName;
        private string launchArgument;
        private string pathsToPictures;
        private DateTime dateUtc;
        private DateTime expireDateUtc;

        /// <summary>
        /// Marked NonSerialized and absent from the stored field list, so it is neither serialized
        /// nor written to the table.
        /// </summary>
        [NonSerialized] internal string transientValue;

        /// <summary>
        /// Virtual so that Tile and Toast can return a fixed kind; their getters ignore the backing
        /// field, which the private setter fills only while a row is being loaded.
        /// </summary>
        public virtual ConnectionState2 NotificationType
        {
            get => notificationType;
            private set => notificationType = value;
        }

        public string Tag
        {
            get => tag;
            set => tag = value;
        }

        public string Text
        {
            get => text;
            set => text = value;
        }

        public string ApplicationName
        {
            get => applicationName;
            set => applicationName = value;
        }

        public string LaunchArgument
        {
            get => launchArgument;
            set => launchArgument = value;
        }

        public string PathsToPictures
        {
            get => pathsToPictures;
            set => pathsToPictures = value;
        }

        public DateTime DateUtc
        {
            get => dateUtc;
            set => dateUtc = value;
        }

        public DateTime ExpireDateUtc
        {
            get => expireDateUtc;
            set => expireDateUtc = value;
        }

        public string TypeName => NotificationExtensions.ToPlatformName(NotificationType);

        public override string TableName => "NotificationArtifact";

        public override DbGroup DbGroup => DbGroup.Main;

        public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.Notification;

        /// <summary>
        /// Appends this class's eight columns to the base column list; the order must match
        /// GetSpecificValuesToStore entry for entry.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine).Concat(new[]
            {
                "ApplicationName",
                "LaunchArgument",
                "Tag",
                "Text",
                "PathsToPictures",
                "DateUtc",
                "ExpireDateUtc",
                "NotificationType"
            });
        }

        protected override System.Collections.Generic.IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            // Values follow the same order as the column names above, so a new column must be
            // added to both lists at the same position.
            return base.GetSpecificValuesToStore(dbEngine).Concat(new object[]
            {
                ApplicationName,
                LaunchArgument,
                Tag,
                Text,
                PathsToPictures,
                DateUtc,
                ExpireDateUtc,
                NotificationType
            });
        }

        [Obsolete("Used only by ORM")]
        public BaseNotificationArtifact()
        {
        }

        /// <summary>
        /// Copies the profile's disk id onto the new artifact; a null profile throws when DiskId is
        /// read.
        /// </summary>
        public BaseNotificationArtifact(IProfile profile)
        {
            Profile = profile;
            this.SetDiskId(profile.DiskId);
        }

        protected override BaseNotificationArtifact InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader,
            object additionalArg)
        {
            BaseNotificationArtifact instance;

            // The kind is read first because it decides which object receives the remaining
            // columns.
            NotificationType = (ConnectionState2)DataReaderExtensions2.GetInt(reader, "NotificationType");

            switch (NotificationType)
            {
                case ConnectionState2.Option2:
                    // InitializeByReader on the new subclass runs that subclass's override, which
                    // returns the instance unchanged, so the shared columns are filled below
                    // rather than there.
                    instance = new TileNotification().InitializeByReader(dbEngine, reader, additionalArg);
                    break;
                case ConnectionState2.Option1:
                    instance = new BadgeNotification().InitializeByReader(dbEngine, reader, additionalArg);
                    break;
                case ConnectionState2.Option3:
                    instance = new ToastNotification().InitializeByReader(dbEngine, reader, additionalArg);
                    break;
                default:
                    // Unrecognised kinds keep the current object, whose NotificationType now holds
                    // the raw number read from the row.
                    instance = this;
                    break;
            }

            // Shared columns are copied onto whichever instance was chosen, so subclasses get them
            // without reading the row themselves.
            instance.ApplicationName = DataReaderExtensions2.GetString(reader, "ApplicationName");
            instance.LaunchArgument = DataReaderExtensions2.GetString(reader, "LaunchArgument");
            instance.Tag = DataReaderExtensions2.GetString(reader, "Tag");
            instance.Text = DataReaderExtensions2.GetString(reader, "Text");
            instance.PathsToPictures = DataReaderExtensions2.GetString(reader, "PathsToPictures");
            instance.DateUtc = DataReaderExtensions2.GetDateTime(reader, "DateUtc");
            instance.ExpireDateUtc = DataReaderExtensions2.GetDateTime(reader, "ExpireDateUtc");

            // Goes through the private helper on the chosen instance: calling
            // instance.InitializeSpecificByReader would dispatch to the subclass override and skip
            // the base columns, while calling base.InitializeSpecificByReader here would fill this
            // object instead of instance.
            return instance.InitializeBaseSpecificByReader(dbEngine, reader, additionalArg);
        }

        private BaseNotificationArtifact InitializeBaseSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            // A non-virtual call to the ArtifactModelBase implementation, whatever the runtime
            // type of this object.
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        public static SortKey[] CreateDateQuery(SortKey context)
        {
            // Builds sort keys over DateUtc and ExpireDateUtc for the given context.
            return SortKey.FromNames(context, new[] { "DateUtc", "ExpireDateUtc" }, null);
        }

        /// <summary>
        /// Reads the profile id; GetDiskId reads the disk id.
        /// </summary>
        int IOrderedItem.GetProfileId()
        {
            // Explicit implementations can't be called through a class-typed this, so this call
            // binds to another GetProfileId and does not recurse.
            return this.GetProfileId();
        }

        /// <summary>
        /// Sets the profile id; SetDiskId sets the disk id.
        /// </summary>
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

    public sealed class TileNotification : BaseNotificationArtifact
    {
        [NonSerialized] internal string transientTileValue;

        /// <summary>
        /// Always reports Option2 regardless of the backing field, matching the switch case that
        /// creates tiles.
        /// </summary>
        public override ConnectionState2 NotificationType => ConnectionState2.Option2;

        [Obsolete("Used only by ORM")]
        public TileNotification()
        {
        }

        public TileNotification(IProfile profile) : base(profile)
        {
        }

        protected override BaseNotificationArtifact InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader,
            object additionalArg)
        {
            // Returns itself without reading anything; the base loader fills every shared column
            // after this returns.
            return this;
        }
    }

    public sealed class ToastNotification : BaseNotificationArtifact
    {
        [NonSerialized] internal string transientToastValue;

        /// <summary>
        /// Always reports Option3, the kind the base loader maps to toasts.
        /// </summary>
        public override ConnectionState2 NotificationType => ConnectionState2.Option3;

        [Obsolete("Used only by ORM")]
        public ToastNotification()
        {
        }

        public ToastNotification(IProfile profile) : base(profile)
        {
        }

        protected override BaseNotificationArtifact InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader,
            object additionalArg)
        {
            return this;
        }
    }
}
