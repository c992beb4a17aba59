/*
 * Holds an attachment's values as unparsed strings, each public property written by XmlSerializer
 * as an XML attribute, while one internal field is kept out of serialization.
 */
using System;
using System.Xml.Serialization;

namespace ElsaTia
{
	[Serializable]
	public sealed class AttachmentInfo
	{
		private string path;
		private string mimeType;
		private string created;
		private string updated;
		private string size;
		private string text;
		private string width;
		private string height;
		/// <summary>
		/// Skipped by runtime serialization via [NonSerialized], and by XmlSerializer because it is
		/// not public, so its value is lost on a round trip.
		/// </summary>
		[NonSerialized]
		internal string transientData;
		[XmlAttribute]
		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}
		[XmlAttribute]
		public string MimeType
		{
			get
			{
				return mimeType;
			}
			set
			{
				mimeType = value;
			}
		}
		[XmlAttribute]
		public string Created
		{
			get
			{
				return created;
			}
			set
			{
				created = value;
			}
		}
		[XmlAttribute]
		public string Updated
		{
			get
			{
				return updated;
			}
			set
			{
				updated = value;
			}
		}
		/// <summary>
		/// Size, Width and Height stay strings with no parsing or range check here, so callers must
		/// convert them.
		/// </summary>
		[XmlAttribute]
		public string Size
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}
		[XmlAttribute]
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}
		[XmlAttribute]
		public string Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}
		[XmlAttribute]
		public string Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}
	}
}
