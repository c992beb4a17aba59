/*
 * Represents a profile that has one owning Contact, and stores the owner's id and a thread flag
 * next to the base profile fields. The owner is either copied from a disk-source contact when the
 * profile is constructed, or loaded later by ContactId. WriteArtifact maps the properties of an
 * ItemRecord onto the owner and writes only the fields that carry a value, inside a transaction
 * from the primary database session. SaveInTransaction stores the owner before the base profile so
 * that ContactId is known, then links the owner back through ProfileId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Interfaces
{
	public class ProfileWithOwner : Profile
	{
		public const string HasThreadsName = "HasThreads";

		/// <summary>
		/// The order must match the values in GetSpecificValuesToStore (ContactId, then
		/// HasThreads), because names and values are paired by position.
		/// </summary>
		internal static readonly string[] StoredFieldNames = new string[2] { "ContactId", "HasThreads" };

		private bool m_hasThreads;

		private int m_contactId;

		private Contact m_Owner;

		/// <summary>
		/// Calls AppServices.GetPrimaryFilter() on every access; the session is not cached here.
		/// </summary>
		private static IDatabaseSession MainDbInstance
		{
			get
			{
				return AppServices.GetPrimaryFilter();
			}
		}

		public bool HasThreads
		{
			get
			{
				return m_hasThreads;
			}
			set
			{
				m_hasThreads = value;
			}
		}

		public int ContactId
		{
			get
			{
				return m_contactId;
			}
			private set
			{
				m_contactId = value;
			}
		}

		/// <summary>
		/// Yields an empty string when there is no owner or when the owner's Uin is null.
		/// </summary>
		public string OwnerUin => ProfileOwner?.Uin ?? string.Empty;

		public Contact ProfileOwner
		{
			get
			{
				// Loads the owner lazily by ContactId. If the lookup yields null, m_Owner stays
				// null and the next access tries again.
				Contact obj = m_Owner;
				if (obj == null)
				{
					obj = (m_Owner = ModelHelper.FindById<Contact>(ContactId, null));
				}
				return obj;
			}
		}

		protected sealed override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			// Base fields come first, then these two; the values method concatenates in the same
			// order so each value lines up with its name.
			return base.GetSpecificFieldsToStore(dbEngine).Concat(StoredFieldNames);
		}

		protected sealed override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[2]
			{
				ContactId,
				HasThreads
			});
		}

		public ProfileWithOwner()
		{
		}

		protected ProfileWithOwner(IProfileSearchStrategy process, string profileAppName, string profileFolder)
			: base(process, profileAppName, profileFolder)
		{
		}

		protected ProfileWithOwner(int procId, string profileAppName, string profileFolder)
			: base(procId, profileAppName, profileFolder)
		{
		}

		protected ProfileWithOwner(IProfileSearchStrategy process, string profileAppName, string profileFolder, int ownerId, string ownerUin, bool isClone)
			: base(process, profileAppName, profileFolder)
		{
			// With isClone true the source contact's Phone1 is kept; otherwise the copy gets an
			// empty phone.
			CloneContact(ownerId, ownerUin, (Contact c) => isClone ? c.Phone1 : string.Empty);
		}

		protected ProfileWithOwner(IProfileSearchStrategy process, string profileAppName, string profileFolder, int ownerId, string ownerUin, string ownerNick = "", string ownerPhone = "")
			: base(process, profileAppName, profileFolder)
		{
			// The phone always comes from ownerPhone and ignores the source contact; CloneContact
			// turns a null result into an empty string.
			CloneContact(ownerId, ownerUin, (Contact c) => ownerPhone, ownerNick);
		}

		protected ProfileWithOwner(int procId, string profileAppName, string profileFolder, int ownerId, string ownerUin, string ownerNick = "", string ownerPhone = "")
			: base(procId, profileAppName, profileFolder)
		{
			CloneContact(ownerId, ownerUin, (Contact c) => ownerPhone, ownerNick);
		}

		protected sealed override Profile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			// Reads back the same columns that GetSpecificFieldsToStore writes. m_Owner is left
			// unset, so ProfileOwner loads the contact on first use.
			ContactId = DataReaderExtensions2.GetInt(reader, "ContactId");
			HasThreads = DataReaderExtensions2.GetBool(reader, "HasThreads");
			return this;
		}

		private void CloneContact(int contactId, string uin, Func<Contact, string> getPhoneFunc, string nick = null)
		{
			// A contactId of zero or less means no owner. m_Owner stays null, so SaveInTransaction
			// stores no contact.
			if (contactId <= 0)
			{
				return;
			}
			Contact contact = DiskSource.GetContact(contactId);
			// The copy takes the given uin and this profile, built from the source contact; Nick
			// overrides whatever the source held, even with null.
			m_Owner = new Contact(uin, this, contact)
			{
				Nick = nick,
				Phone1 = (getPhoneFunc(contact) ?? string.Empty)
			};
			string displayName = m_Owner.DisplayName;
			// The profile keeps its own DisplayName when the owner's name is blank or equals the
			// "Not available" placeholder.
			if (string.IsNullOrWhiteSpace(displayName) || TextUtil.IsSame("Not available", displayName))
			{
				return;
			}
			DisplayName = displayName;
		}

		public void SetOwnerUin(string uin)
		{
			// Only Title is set on the record, so the written fields are Uin and DisplayName, plus
			// any pairs EnumerateFieldPairs returns.
			MainDbInstance.QueryWithTransaction((IDbTransaction transaction) => WriteArtifact(transaction, uin));
		}

		private bool WriteArtifact(IDbTransaction transaction, string uin)
		{
			ItemRecord info = new ItemRecord();
			info.Title = uin;
			return WriteArtifact(transaction, info);
		}

		/// <summary>
		/// Returns false and writes nothing when there is no owner or the uin is empty; a true
		/// result tells SaveFromRecord to sync the profile's display name.
		/// </summary>
		private bool WriteArtifact(IDbTransaction transaction, ItemRecord info)
		{
			Contact profileOwner = ProfileOwner;
			if (profileOwner == null)
			{
				return false;
			}
			string uin = info.Title;
			if (string.IsNullOrEmpty(uin))
			{
				return false;
			}
			profileOwner.Uin = uin;
			// Column names and values are two parallel lists; every branch below adds to both so
			// that index i of one matches index i of the other.
			IList<string> list = new List<string>
			{
				"Uin"
			};
			IList<object> list2 = new List<object>
			{
				uin
			};
			string nick = info.Code;
			if (!string.IsNullOrWhiteSpace(nick))
			{
				profileOwner.Nick = nick;
				list.Add("Nick");
				list2.Add(nick);
			}
			string firstName = info.Summary;
			if (!string.IsNullOrWhiteSpace(firstName))
			{
				profileOwner.FirstName = firstName;
				list.Add("FirstName");
				list2.Add(firstName);
			}
			string lastName = info.Notes;
			if (!string.IsNullOrWhiteSpace(lastName))
			{
				profileOwner.LastName = lastName;
				list.Add("LastName");
				list2.Add(lastName);
			}
			// Author is placed ahead of Tags. SaveContact puts Phone1 into Author, so the phone
			// reaches the owner through these pairs and not through a named field.
			foreach (KeyValuePair<string, string> current in profileOwner.EnumerateFieldPairs(info.Tags.Prepend(info.Author)))
			{
				list.Add(current.Key);
				list2.Add(current.Value);
			}
			string email = info.Subtitle;
			if (!string.IsNullOrWhiteSpace(email))
			{
				profileOwner.Email = email;
				list.Add("Email");
				list2.Add(email);
			}
			string organization = info.Owner;
			if (!string.IsNullOrWhiteSpace(organization))
			{
				profileOwner.Organization = organization;
				list.Add("Organization");
				list2.Add(organization);
			}
			DateTime? birthday = info.CreatedAt;
			if (birthday.HasValue)
			{
				profileOwner.Birthday = birthday.Value;
				list.Add("Birthday");
				list2.Add(birthday);
			}
			int? age = info.Priority;
			if (age.HasValue)
			{
				profileOwner.Age = age;
				list.Add("Age");
				list2.Add(age);
			}
			string birthDate = info.Reference;
			if (!string.IsNullOrWhiteSpace(birthDate))
			{
				profileOwner.BirthDate = birthDate;
				list.Add("BirthDate");
				list2.Add(birthDate);
			}
			string address = info.Region;
			if (!string.IsNullOrWhiteSpace(address))
			{
				profileOwner.Address = address;
				list.Add("Address");
				list2.Add(address);
			}
			string about = info.Location;
			if (!string.IsNullOrWhiteSpace(about))
			{
				profileOwner.About = about;
				list.Add("About");
				list2.Add(about);
			}
			string note = info.Comment;
			if (!string.IsNullOrWhiteSpace(note))
			{
				profileOwner.Note = note;
				list.Add("Note");
				list2.Add(note);
			}
			string homePage = info.Category;
			// Unlike the other text fields, this check is IsNullOrEmpty, so a home page made only
			// of whitespace is still written.
			if (!string.IsNullOrEmpty(homePage))
			{
				profileOwner.HomePage = homePage;
				list.Add("HomePage");
				list2.Add(homePage);
			}
			string password = info.Status;
			if (!string.IsNullOrWhiteSpace(password))
			{
				profileOwner.Password = password;
				list.Add("Password");
				list2.Add(password);
			}
			LocationKind gender = info.Details;
			// The enum's default value counts as "not set", so a gender equal to it is never
			// written.
			if (gender != default(LocationKind))
			{
				profileOwner.Gender = gender;
				list.Add("GenderType");
				list2.Add(gender);
			}
			DateTime? registrationTime = info.DueDate;
			if (registrationTime.HasValue)
			{
				profileOwner.RegistrationTime = registrationTime.Value;
				list.Add("RegistrationTime");
				list2.Add(registrationTime);
			}
			DateTime? profileTimestamp = info.ClosedAt;
			if (profileTimestamp.HasValue)
			{
				profileOwner.ProfileTimestamp = profileTimestamp.Value;
				list.Add("ProfileTimestamp");
				list2.Add(profileTimestamp);
			}
			string ipCountry = info.Remark;
			if (!string.IsNullOrWhiteSpace(ipCountry))
			{
				profileOwner.IpCountry = ipCountry;
				list.Add("IpCountry");
				list2.Add(ipCountry);
			}
			// DisplayName is always recomputed and written from the owner's current fields, even
			// when only the Uin changed.
			string value = FormatHelper.FormatFullDescription(profileOwner);
			profileOwner.DisplayName = value;
			list.Add("DisplayName");
			list2.Add(value);
			MainDbInstance.ModelHelper.InsertFieldValues(transaction, profileOwner, list, list2);
			return true;
		}

		public void SaveWithNick(string uin, string nick = null, ArtifactOrigin origin = null)
		{
			ItemRecord info = new ItemRecord();
			info.Title = uin;
			info.Code = nick;
			SaveFromRecord(info, origin);
		}

		public void SaveContact(Contact updateFrom, ArtifactOrigin origin = null)
		{
			ItemRecord info = new ItemRecord();
			info.Title = updateFrom.Uin;
			info.Code = updateFrom.Nick;
			info.Summary = updateFrom.FirstName;
			info.Notes = updateFrom.LastName;
			info.Author = updateFrom.Phone1;
			info.Subtitle = updateFrom.Email;
			SaveFromRecord(info, origin);
		}

		public void SaveFromRecord(ItemRecord info, ArtifactOrigin origin = null)
		{
			MainDbInstance.RunWithTransaction((IDbTransaction transaction) =>
			{
				if (WriteArtifact(transaction, info))
				{
					// The profile's display name is updated in the same transaction, and only
					// after the owner write succeeded.
					SetDisplayName(transaction, ProfileOwner.DisplayName);
				}
			});
			if (origin != null && ProfileOwner != null)
			{
				// The &= keeps just these two flags from the owner's current IsDeleted value and
				// clears every other bit before the carved artifact is extracted with the origin.
				ProfileOwner.IsDeleted &= (DeletedStatus.HasDeletedMarkInApplication | DeletedStatus.RelatedApplicationDataNotFound);
				CarvedArtifacts.ExtractArtifact(ProfileOwner, origin);
			}
		}

		public void SaveProfile()
		{
			// Runs Initialize inside a transaction, which marks the profile as having threads and
			// writes only that column.
			MainDbInstance.RunWithTransaction(Initialize);
		}

		public override void SaveInTransaction(IDbTransaction transaction, EvidenceWriter writer)
		{
			// The owner is stored first so that its Id can go into ContactId before the base save
			// writes the profile's specific fields.
			if (m_Owner != null)
			{
				((ArtifactWithRelatedFiles<Contact>)m_Owner).StoreWithRelatedFiles(transaction, writer);
				ContactId = m_Owner.Id;
			}
			base.SaveInTransaction(transaction, writer);
			if (m_Owner == null)
			{
				return;
			}
			// The steps below need this profile's Id, which exists only after the base save.
			AttachNotStoredFiles(transaction);
			((ArtifactModelBase<Contact>)m_Owner).NotStoredArtifactPath = CarvedArtifacts.ResolveProfile(this);
			ArtifactEntry.SaveItem(MainDbInstance, transaction, m_Owner);
			((ProfileRecord2<Contact>)m_Owner).SetProfileId(Id);
			// Writes ProfileId to the database as well, because the owner row was already stored
			// before the profile Id was known.
			MainDbInstance.ModelHelper.InsertFieldValues(transaction, m_Owner, new string[1]
			{
				"ProfileId"
			}, new object[1]
			{
				Id
			});
			// The owner is handed to the evidence writer and then queued by key in
			// ProfileWorkQueue.
			IEnumerable<IContact> enumerable = new Contact[1] { m_Owner };
			writer.SaveContacts(enumerable);
			ProfileWorkQueue.EnqueueKeys((IEnumerable<IProfileItemKeyAbstraction>)enumerable);
		}

		private void Initialize(IDbTransaction transaction)
		{
			// Sets the in-memory flag before the UpdateFields call, so the object and the stored
			// row agree.
			m_hasThreads = true;
			UpdateFields(transaction, new string[1]
			{
				"HasThreads"
			}, new object[1] { m_hasThreads });
		}
	}
}
