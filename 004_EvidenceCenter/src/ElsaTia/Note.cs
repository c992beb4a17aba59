/*
 * Holds one note as a plain record that XmlSerializer can read and write. Most scalar fields are
 * written as attributes of the note element, the body is written as the element's text, and
 * attachments are written as nested arrays. The two path methods rewrite the Path of each
 * attachment in place against a base directory. If Attachments is null, both methods do nothing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElsaTia
{
    [Serializable]
    public class Note
    {
        string title;
        [XmlAttribute]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        string snippet;
        [XmlAttribute]
        public string Snippet
        {
            get { return snippet; }
            set { snippet = value; }
        }

        string actor;
        [XmlAttribute]
        public string Actor
        {
            get { return actor; }
            set { actor = value; }
        }

        NoteTypeEnum type;
        [XmlAttribute]
        public NoteTypeEnum Type
        {
            get { return type; }
            set { type = value; }
        }
        string body;
        /// <summary>
        /// With XmlText, the body becomes the inner text of the note element rather than an
        /// attribute, so it can span several lines.
        /// </summary>
        [XmlText]
        public string Body
        {
            get { return body; }
            set { body = value; }
        }
        DateTime creationDateUtc;
        [XmlAttribute]
        public DateTime CreationDateUtc
        {
            get { return creationDateUtc; }
            set { creationDateUtc = value; }
        }
        ulong timestamp;
        /// <summary>
        /// This property has no XmlAttribute, so XmlSerializer writes it as a child element of the
        /// note.
        /// </summary>
        public ulong Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }
        DateTime modificationDateUtc;

        [XmlAttribute]
        public DateTime ModificationDateUtc
        {
            get { return modificationDateUtc; }
            set { modificationDateUtc = value; }
        }

        /// <summary>
        /// Nothing initialises this list, so it can be null; the path methods below guard against
        /// that with the ?. operator.
        /// </summary>
        List<AttachmentInfo> attachments;

        [XmlArray, XmlArrayItem(typeof(AttachmentInfo))]
        public List<AttachmentInfo> Attachments
        {
            get { return attachments; }
            set { attachments = value; }
        }


        /// <summary>
        /// Unlike Attachments, this list starts empty, so code that adds ids does not need a null
        /// check on a new Note.
        /// </summary>
        List<Guid> attachmentIds = new List<Guid>();

        [XmlArray, XmlArrayItem(typeof(Guid))]
        public List<Guid> AttachmentIds
        {
            get { return attachmentIds; }
            set { attachmentIds = value; }
        }


        string collaborators;

        [XmlAttribute]
        public string Collaborators
        {
            get { return collaborators; }
            set { collaborators = value; }
        }

        /// <summary>
        /// Replaces each attachment's Path with PathHelper2.GetRelativePath(path, basePath).
        /// </summary>
        public void PrependAttachmentPaths(string basePath)
        {
            Attachments?.ForEach(e => e.Path = PathHelper2.GetRelativePath(e.Path, basePath));
        }
        /// <summary>
        /// Replaces each attachment's Path with PathHelper2.GetAbsolutePath(path, basePath).
        /// </summary>
        public void AppendAttachmentPaths(string basePath)
        {
            Attachments?.ForEach(e => e.Path = PathHelper2.GetAbsolutePath(e.Path, basePath));
        }
    }
}
