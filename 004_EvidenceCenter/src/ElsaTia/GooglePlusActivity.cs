/*
 * Records one social-network activity (author, text, location, attachment list and timestamps) as
 * a data object whose public properties become XML attributes under XmlSerializer.
 */
namespace ElsaTia {
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [Serializable] 
	public class GooglePlusActivity {
		[XmlAttribute]
		public string Id { get; set; }
		[XmlAttribute]
		public string ActorId { get; set; }
		[XmlAttribute]
		public string ActorDisplayName { get; set; }
		[XmlAttribute]
		public string Title { get; set; }
		[XmlAttribute]
		public string Content { get; set; }
		[XmlAttribute]
		public string Location { get; set; }
		[XmlAttribute]
		public List<string> Attachments { get; set; }
		[XmlAttribute]
		public DateTime CreationDate { get; set; }
		[XmlAttribute]
		public DateTime ModificationDate { get; set; }

		/// <summary>
		/// Internal and NonSerialized, so neither XmlSerializer nor formatter serialization keeps
		/// this field, and its value is lost on a round trip.
		/// </summary>
		[NonSerialized]
		internal string transientNote;
	}
}
