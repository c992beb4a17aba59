/*
 * Holds one chat message record (sender, text, timestamp, location and attachments) for XML and
 * binary serialization. Its two path methods rewrite AttachmentPath in place through PathHelper2
 * against a caller-given prefix.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElsaTia
{
    [Serializable]
    public class CloudChatMessage
    {
        public string Key { get; set; }
        public bool FromMe { get; set; }
        public string ChatId { get; set; }
        public string Text { get; set; }
        public ulong Timestamp { get; set; }
        public string MimeType { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public string DownloadUrl { get; set; }
        public string ParticipantId { get; set; }
        public string SystemMessage { get; set; }
        public string AttachmentPath { get; set; }
        public string OriginalFileName { get; set; }
        public CloudMessageType Type { get; set; }
        public bool IsLocalTimestamp { get; set; }

        /// <summary>
        /// Starts as an empty list, so ids can be added without a null check unless the setter
        /// assigns null.
        /// </summary>
        private List<Guid> _attachmentCloudIds = new List<Guid>();
        [XmlArray()]
        [XmlArrayItem(typeof(Guid))]
        public List<Guid> AttachmentCloudIds { get => _attachmentCloudIds; set => _attachmentCloudIds = value; }

        /// <summary>
        /// Left out of binary serialization, and XmlSerializer skips non-public fields, so this
        /// value is lost on a round trip.
        /// </summary>
        [NonSerialized]
        internal string transientData;

        public bool HasGeolocationData
        {
            get
            {
                // Both coordinates must be set; a message with only Latitude reports false.
                return Latitude != null && Longitude != null;
            }
        }

        public void AppendToAttachmentPath(string pathPrefix)
        {
            // Null or empty paths are left unchanged, so PathHelper2 runs only for messages with
            // an attachment.
            if (!String.IsNullOrEmpty(AttachmentPath))
                AttachmentPath = PathHelper2.GetRelativePath(AttachmentPath, pathPrefix);
        }

        public void AttachToAttachmentPath(string pathPrefix)
        {
            if (!String.IsNullOrEmpty(AttachmentPath))
                AttachmentPath = PathHelper2.GetAbsolutePath(AttachmentPath, pathPrefix);
        }
    }
}
