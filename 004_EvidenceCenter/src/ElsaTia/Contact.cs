/*
 * Holds one person's contact details as plain string properties, plus a Guid and a nullable
 * ownership flag. The class supports two forms of serialization. Binary serialization through
 * [Serializable] works on the private fields. XML serialization works on the public properties:
 * most map to attributes, while FirstName becomes the element's text. The nullable IsOwner value
 * is hidden from XML and reaches it only through the non-nullable IsOwnerSerialized bridge.
 */
using System;
using System.ComponentModel;

namespace ElsaTia
{
	/// <summary>
	/// Binary serialization copies every private field below except the one marked NonSerialized,
	/// so adding a field here also changes the binary payload.
	/// </summary>
	[Serializable]
	public class Contact
	{
		private string about;

		private string addressHome;

		private string addressWork;

		private string addressOther;

		private string company;

		private string title;

		private string uin;

		private string email;

		private string emailWork;

		private string homePage;

		private string workPage;

		private string firstName;

		private string lastName;

		private string fullName;

		private string phoneNumber;

		private string phoneNumberHome;

		private string phoneNumberWork;

		private string phoneNumberOther;

		private string nickName;

		private string country;

		private string city;

		private string twitterAccount;

		private string facebookAccount;

		private string linkedInAccount;

		private Guid avatarCloudFileId;

		private bool? isOwner;

		/// <summary>
		/// Marked NonSerialized, so binary serialization skips it and it comes back null after a
		/// round trip; having no public property, it is also absent from XML.
		/// </summary>
		[NonSerialized]
		internal string transientState;

		[System.Xml.Serialization.XmlAttribute]
		public string About
		{
			get
			{
				return about;
			}
			set
			{
				about = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string AddressHome
		{
			get
			{
				return addressHome;
			}
			set
			{
				addressHome = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string AddressWork
		{
			get
			{
				return addressWork;
			}
			set
			{
				addressWork = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string AddressOther
		{
			get
			{
				return addressOther;
			}
			set
			{
				addressOther = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string Company
		{
			get
			{
				return company;
			}
			set
			{
				company = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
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

		[System.Xml.Serialization.XmlAttribute]
		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				email = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string EmailWork
		{
			get
			{
				return emailWork;
			}
			set
			{
				emailWork = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string HomePage
		{
			get
			{
				return homePage;
			}
			set
			{
				homePage = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string WorkPage
		{
			get
			{
				return workPage;
			}
			set
			{
				workPage = value;
			}
		}

		/// <summary>
		/// FirstName is written as the element's inner text rather than as an attribute.
		/// XmlSerializer allows only one XmlText member per type, so giving another property this
		/// attribute would make the serializer fail to build.
		/// </summary>
		[System.Xml.Serialization.XmlText]
		public string FirstName
		{
			get
			{
				return firstName;
			}
			set
			{
				firstName = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string LastName
		{
			get
			{
				return lastName;
			}
			set
			{
				lastName = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string FullName
		{
			get
			{
				return fullName;
			}
			set
			{
				fullName = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string PhoneNumber
		{
			get
			{
				return phoneNumber;
			}
			set
			{
				phoneNumber = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string PhoneNumberHome
		{
			get
			{
				return phoneNumberHome;
			}
			set
			{
				phoneNumberHome = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string PhoneNumberWork
		{
			get
			{
				return phoneNumberWork;
			}
			set
			{
				phoneNumberWork = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string PhoneNumberOther
		{
			get
			{
				return phoneNumberOther;
			}
			set
			{
				phoneNumberOther = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string NickName
		{
			get
			{
				return nickName;
			}
			set
			{
				nickName = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string Country
		{
			get
			{
				return country;
			}
			set
			{
				country = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string City
		{
			get
			{
				return city;
			}
			set
			{
				city = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string TwitterAccount
		{
			get
			{
				return twitterAccount;
			}
			set
			{
				twitterAccount = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string FacebookAccount
		{
			get
			{
				return facebookAccount;
			}
			set
			{
				facebookAccount = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute]
		public string LinkedInAccount
		{
			get
			{
				return linkedInAccount;
			}
			set
			{
				linkedInAccount = value;
			}
		}

		/// <summary>
		/// Stored as a Guid value rather than a string, so an unset avatar reads as Guid.Empty
		/// instead of null.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public Guid AvatarCloudFileId
		{
			get
			{
				return avatarCloudFileId;
			}
			set
			{
				avatarCloudFileId = value;
			}
		}

		/// <summary>
		/// Kept out of XML because the nullable bool is carried by IsOwnerSerialized under the same
		/// "IsOwner" attribute name.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? IsOwner
		{
			get
			{
				return isOwner;
			}
			set
			{
				isOwner = value;
			}
		}

		/// <summary>
		/// XML gets the ownership flag under the attribute name "IsOwner", hidden from designers
		/// and IntelliSense.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("IsOwner")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsOwnerSerialized
		{
			get
			{
				// A null IsOwner is written as false. After an XML round trip, a contact that
				// never had the flag set comes back with IsOwner false and HasOwnerValue true.
				if (!IsOwner.HasValue)
				{
					return false;
				}
				return IsOwner.Value;
			}
			set
			{
				// Reading the attribute always stores a concrete value, so IsOwner is never null
				// after deserializing through this setter.
				IsOwner = new bool?(value);
			}
		}

		/// <summary>
		/// Tells a missing ownership flag apart from an explicit false, which the serialized bool
		/// alone cannot show.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasOwnerValue()
		{
			return IsOwner.HasValue;
		}

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor. Every field starts at its
		/// default: strings null, Guid.Empty and IsOwner null.
		/// </summary>
		public Contact()
		{
		}
	}
}
