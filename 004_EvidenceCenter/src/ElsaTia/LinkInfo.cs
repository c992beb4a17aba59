/*
 * Holds one link record (page name, address, creation and last-visit times, access count, action
 * and category) as a plain data object that XmlSerializer writes as attributes of a single
 * element.
 */
using System;
using System.Xml.Serialization;
using EvidenceCenter.Base;

namespace ElsaTia
{
	[Serializable]
	public class LinkInfo
	{
		private string pageName;

        [XmlAttribute]
		public string PageName
		{
			get
			{
				return pageName;
			}
			set
			{
				pageName = value;
			}
		}

		private string link;

        [XmlAttribute]
		public string Link
		{
			get
			{
				return link;
			}
			set
			{
				link = value;
			}
		}

		private DateTime lastVisitTime;

        [XmlAttribute]
		public DateTime LastVisitTime
		{
			get
			{
				return lastVisitTime;
			}
			set
			{
				lastVisitTime = value;
			}
		}

		private DateTime createdTime;

        [XmlAttribute]
		public DateTime CreatedTime
		{
			get
			{
				return createdTime;
			}
			set
			{
				createdTime = value;
			}
		}

		/// <summary>
		/// The setter takes any int, including negatives.
		/// </summary>
		private int accessCount;

        [XmlAttribute]
		public int AccessCount
		{
			get
			{
				return accessCount;
			}
			set
			{
				accessCount = value;
			}
		}

		private string action;

        [XmlAttribute]
		public string Action
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
			}
		}

		private UrlCategory category;

        [XmlAttribute]
		public UrlCategory Category
		{
			get
			{
				return category;
			}
			set
			{
				category = value;
			}
		}

		/// <summary>
		/// NonSerialized keeps this note out of formatter-based serialization, and because it is
		/// not public, XmlSerializer leaves it out of the XML too.
		/// </summary>
		[NonSerialized]
		internal string Note;
	}
}
