/*
 * Abstract base for system-file profiles. It keeps the SystemFileType in the base ClientTypeId
 * rather than in a field of its own. Each constructor sets that type after the base class is
 * built. Reader-based loading is sealed to return the instance unchanged. It also reports the
 * Notification history type and allows encoding changes.
 */
namespace EvidenceCenter.DataModel.SystemFiles
{
    using Fennetor.IO;
    using Fennetor.IO.Model;
    using EvidenceCenter.Base;
    using EvidenceCenter.Database;
    using System;
    using System.Data;

    public abstract class SystemFileProfile : Profile, ISystemFileProfile, IProfile, Fennetor.Core.DataModel.Profile.IProfile, IKeyAbstraction
    {
        [NonSerialized]
        internal string Hint;

        protected SystemFileProfile()
        {
        }

        /// <summary>
        /// The path doubles as the display name.
        /// </summary>
        protected SystemFileProfile(SystemFileType type, int protectionType, string path) : base(protectionType, path, path)
        {
            this.SystemFileType = type;
        }

        [Obsolete("FileInfo must be used instead of raw filepath")]
        protected SystemFileProfile(SystemFileType type, int protectionType, string path, string displayName) : base(protectionType, path, displayName)
        {
            this.SystemFileType = type;
        }

        protected SystemFileProfile(SystemFileType type, IProfileSearchStrategy analyzerOptions, FileInfo filePath, string displayName) : base(analyzerOptions, filePath, displayName)
        {
            this.SystemFileType = type;
        }

        /// <summary>
        /// Sealed, so derived profiles cannot add reader-based initialization; the same instance is
        /// returned.
        /// </summary>
        protected sealed override Profile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            return this;
        }

        public static bool IsSupportedType(int type)
        {
            // Only type values 2 and 4 count as supported; any other value returns false.
            return ((type == 2) || (type == 4));
        }

        /// <summary>
        /// Setting this overwrites ClientTypeId, and reading it casts ClientTypeId back to the
        /// enum.
        /// </summary>
        public SystemFileType SystemFileType
        {
            get
            {
                return (SystemFileType) base.ClientTypeId;
            }
            set
            {
                base.ClientTypeId = (int) value;
            }
        }

        /// <summary>
        /// Explicit interface member, reachable only through an IProfile reference.
        /// </summary>
        int IProfile.DiskId
        {
            get
            {
                return this.GetDiskId();
            }
        }

        public override sealed bool CanSetEncoding
        {
            get
            {
                return true;
            }
        }

        public override HistoryType HistoryType
        {
            get
            {
                // Derived profiles, including both above, report Notification unless they override
                // it.
                return HistoryType.Notification;
            }
        }
    }
}
