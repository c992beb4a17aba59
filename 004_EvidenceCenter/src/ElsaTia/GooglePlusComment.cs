/*
 * Records one comment as XML-attribute properties, linked to its activity only through the
 * ActivityId string and carrying a single Attachment string rather than a list.
 */
namespace ElsaTia {
    using System;
    using System.Xml.Serialization;

    [Serializable] 
	public class GooglePlusComment {
		[XmlAttribute]
		public string ActivityId { get; set; }
		[XmlAttribute]
		public string ActorId { get; set; }
		[XmlAttribute]
		public string ActorDisplayName { get; set; }
		[XmlAttribute]
		public string Content { get; set; }
		[XmlAttribute]
		public DateTime CreationDate { get; set; }
		[XmlAttribute]
		public DateTime ModificationDate { get; set; }
		[XmlAttribute]
		public String Attachment { get; set; }

		/// <summary>
		/// Like the activity's note, this field is dropped by both kinds of serialization.
		/// </summary>
		[NonSerialized]
		internal string transientNote;
	}
}
