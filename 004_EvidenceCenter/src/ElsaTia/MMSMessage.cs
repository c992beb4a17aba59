/*
 * Describes one MMS message for XML serialization, with single values as attributes and lists as
 * arrays; the two mapping methods rewrite attachment paths against a message path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Fennetor.Core.DataModel;

namespace ElsaTia
{
    [Serializable]
    public class MMSMessage
    {
        [XmlArrayItem(typeof(string))]
        [XmlArray]
        public List<string> OtherContactUins { get; set; } = new List<string>();
        [XmlArray]
        [XmlArrayItem(typeof(string))]
        public List<string> AttachmentsPaths { get; set; } = new List<string>();

        /// <summary>
        /// Replaces the list with a new one built by calling GetRelativePath on each entry; a null
        /// list stays null.
        /// </summary>
        public void MapAttachmentPaths(string relativeMessagePath)
        {
            AttachmentsPaths = AttachmentsPaths?.Select(path => PathHelper2.GetRelativePath(path, relativeMessagePath)).ToList();
        }
        /// <summary>
        /// Works like MapAttachmentPaths but calls GetAbsolutePath; entry order and count are kept,
        /// and a null list stays null.
        /// </summary>
        public void MapAttachmentNames(string relativeMessagePath)
        {
            AttachmentsPaths = AttachmentsPaths?.Select(path => PathHelper2.GetAbsolutePath(path, relativeMessagePath)).ToList();
        }

        [XmlAttribute]
        public string Text { get; set; }
        [XmlAttribute]
        public string SenderUin { get; set; }

        [XmlAttribute]
        public bool BeenRead { get; set; }

        [XmlAttribute]
        public DateTime Date { get; set; }

        [XmlAttribute]
        public InboxStatus MessageBoxType { get; set; }
    }
}
