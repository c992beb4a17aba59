/*
 * Carries one account identifier, Uin, which XmlSerializer writes as an attribute rather than as a
 * child element.
 */
using System;
using System.Xml.Serialization;

namespace ElsaTia
{
	[Serializable]
	public class ApplicationAccount
	{
		private string uin;

		[NonSerialized]
		internal string scratchUin;

		[XmlAttribute]
		public string Uin
		{
			get
			{
				return uin;
			}
			set
			{
				uin = value;
			}
		}

		public ApplicationAccount()
		{
		}
	}
}
