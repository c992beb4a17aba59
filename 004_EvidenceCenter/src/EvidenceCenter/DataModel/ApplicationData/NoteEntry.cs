/*
 * Represents a stored note artifact. It holds a title, body, creation and modification dates, note
 * type, actor, snippet and collaborators, plus a geolocation point referenced by id and a
 * container of attachment files. Saving builds parallel column-name and value lists that must stay
 * aligned position by position. Loading reads the same columns back, fills the attachment
 * container and then hands off to the base class. Every public constructor creates the attachment
 * container, and several properties read it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core.DataModel;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Geolocation;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel.ApplicationData
{
	/// <summary>
	/// Class that represents ArtifactModelBase for NoteEntry
	/// </summary>
	public sealed class NoteEntry : ArtifactModelBase<NoteEntry>, INoteEntry, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, ArtifactBase2, IAttachmentHolder, GeoFenceRecord, IAttachmentHost
	{
		#region Const

		/// <summary>
		/// Column names are shared by the store lists, the reader-based loader and the date sort
		/// keys, so renaming one changes all three.
		/// </summary>
		private const string GeolocationDataIdField = "GeolocationDataId";
		public const string TitleField = "Title";
		public const string BodyField = "Body";
		public const string CreationDateUtcField = "CreationDateUtc";
		public const string ModificationDateUtcField = "ModificationDateUtc";		
		/// <summary>
		/// The column is called NoteType but holds the Type property.
		/// </summary>
		public const string NoteTypeField = "NoteType";
		public const string ActorField = "Actor";
		public const string SnippetField = "Snippet";
		public const string CollaboratorsField = "Collaborators";

		#endregion

		#region Fields

		/// <summary>
		/// A value of zero or less means no geolocation row is linked, as HasRelatedObjects shows.
		/// </summary>
		private int _geolocationDataId;

		private int _type;
		private string _actor;
		private string _title;
		private string _body;
		private string _snippet;
		private string _collaborators;
		private DateTime _creationDateUtc;
		private DateTime _modificationDateUtc;

		private AttachmentHolder _attachsContainer;

		/// <summary>
		/// Cached point, filled either directly by a constructor or setter, or lazily from
		/// GeolocationDataId on first read.
		/// </summary>
		private IGeolocationData _geolocationData;

		#endregion

		#region Properties

		#region Geolocation

		public int GeolocationDataId
		{
			get { return _geolocationDataId; }
			set { _geolocationDataId = value; }
		}

		#endregion

		public int Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public string Actor
		{
			get { return _actor; }
			set { _actor = value; }
		}

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public string Body
		{
			get { return _body; }
			set { _body = value; }
		}

		public string Snippet
		{
			get { return _snippet; }
			set { _snippet = value; }
		}
		
		public string Collaborators
		{
			get { return _collaborators; }
			set { _collaborators = value; }
		}
		
		public DateTime CreationDateUtc
		{
			get { return _creationDateUtc; }
			set { _creationDateUtc = value; }
		}

		public DateTime ModificationDateUtc
		{
			get { return _modificationDateUtc; }
			set { _modificationDateUtc = value; }
		}

		public AttachmentHolder AttachsContainer
		{
			get { return _attachsContainer; }
			private set { _attachsContainer = value; }
		}

		#region INoteEntry Interface

		public bool HasAttachment
		{
			get { return AttachsContainer.HasAttachments; }
		}

		public int AttachmentCount
		{
			get { return AttachsContainer.Count; }
		}

		public string AttachmentFileName
		{
			get { return AttachsContainer.Names; }
		}

		#endregion

		#region Related objects

		public bool HasRelatedObjects
		{
			get
			{
				// Attachments alone are enough; otherwise only a positive stored id counts, so a
				// point set through the constructor while the id is still 0 is not counted here.
				if (HasAttachment)
				{
					return true;
				}
				return GeolocationDataId > 0;
			}
		}		

		#endregion

		#region Attachments

		public IReadOnlyList<IDbFile> Attachs
		{
			get { return AttachsContainer.Attachments; }
		}

		#endregion

		#region Related objects

		public IEnumerable<IKeyAbstraction> RelatedObjects
		{
			get { return GetRelatedObjects(); }
		}

		#endregion

		// One record carries at most one point: counted 1 when it is set, and it is both the best
		// point and the one stored.
		int GeoFenceRecord.CountGeolocationData() => GeolocationData == null ? 0 : 1;

		IGeolocationData GeoFenceRecord.BestGeolocationData() => GeolocationData;

		IGeolocationData GeoFenceRecord.ToDatabaseStorableObject() => GeolocationData;

		/// <summary>
		/// Property that allow to retrive or set geolocationData information for note entry
		/// </summary>
		public IGeolocationData GeolocationData
		{
			get
			{
				// When nothing is cached, an instance is built from the current id and kept, so
				// later reads reuse it; assigning null makes the next read rebuild it from the id.
				if (_geolocationData == null)
				{
					return _geolocationData = DatabaseInstanceHelper.CreateInstance<EvidenceCenter.DataModel.Geolocation.GeolocationData>(GeolocationDataId, null);
				}
				return _geolocationData;
			}
			set { _geolocationData = value; }
		}

		#region Db

		public override string TableName
		{
			get { return "NoteEntry"; }
		}

		public override Database.DbGroup DbGroup
		{
			get { return EvidenceCenter.Database.DbGroup.Main; }
		}

		public override KeyAbstractionType KeyAbstractionType { get { return KeyAbstractionType.NoteEntry; } }

		#endregion
		#endregion		

		#region Method		

		/// <summary>
		/// The order here must match GetSpecificValuesToStore exactly; for example, the sixth own
		/// column, NoteType, pairs with the sixth own value, Type. Attachment columns come last on
		/// both sides.
		/// </summary>
		protected override IEnumerable<string> GetSpecificFieldsToStore(Database.DbEngine dbEngine)
		{
			return base.GetSpecificFieldsToStore(dbEngine)
				.Concat(new [] {GeolocationDataIdField, TitleField, BodyField, CreationDateUtcField, ModificationDateUtcField, NoteTypeField, ActorField, SnippetField, CollaboratorsField})
				.Concat(AttachsContainer.GetColumnNames);
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(Database.DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine)
				.Concat(new object[] {GeolocationDataId, Title, Body, CreationDateUtc, ModificationDateUtc, Type, Actor, Snippet, Collaborators})
				.Concat(AttachsContainer.GetColumnValues);
		}

		#region ORM

		/// <summary>
		/// Constructor used by ORM. DO NOT USE IT.
		/// </summary>
		[Obsolete("Used only by ORM")]
		public NoteEntry()
		{
			// The container must exist before InitializeSpecificByReader calls LoadFromReader on
			// it.
			InitializeAttachsContainer();
		}

		public NoteEntry(IProfile profile, string body, DateTime creationDate, int diskId)
		{
			Profile = profile;
			Body = body;
			CreationDateUtc = creationDate;
			// The disk id is set through a method rather than a property, the same call the
			// IOrderedItem setter uses.
			this.SetDiskId(diskId);

			InitializeAttachsContainer();
		}

		/// <summary>
		/// Takes the disk id from the profile instead of from a separate argument.
		/// </summary>
		public NoteEntry(IProfile profile, string title, string body, DateTime creationDate)
			: this(profile, body, creationDate, profile.DiskId)
		{
			Title = title;			
		}

		public NoteEntry(IProfile profile, string title, string body, DateTime creationDate, DateTime modifiedDate, int diskId)
			: this(profile, body, creationDate, diskId)
		{
			Title = title;	
			ModificationDateUtc = modifiedDate;
		}

		/// <summary>
		/// The title is set to an empty string. The point goes straight into the cache, so the
		/// getter will not load by id, and GeolocationDataId stays 0 unless it is set separately.
		/// </summary>
		public NoteEntry(IProfile profile, 
						 string body, 
						 DateTime creationDate, 
						 DateTime modifiedDate, 
						 IGeolocationData geolocation, 
						 int diskId)
			: this (profile, string.Empty, body, creationDate, modifiedDate, diskId)
		{
			_geolocationData = geolocation;
		}

		protected override NoteEntry InitializeSpecificByReader(Database.DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			GeolocationDataId = DataReaderExtensions2.GetInt(reader, GeolocationDataIdField);
			Title = DataReaderExtensions2.GetString(reader, TitleField);
			Body = DataReaderExtensions2.GetString(reader, BodyField);
			CreationDateUtc = DataReaderExtensions2.GetDateTime(reader, CreationDateUtcField);
			ModificationDateUtc = DataReaderExtensions2.GetDateTime(reader, ModificationDateUtcField);
			Type = DataReaderExtensions2.GetInt(reader, NoteTypeField);
			Actor = DataReaderExtensions2.GetString(reader, ActorField);
			Snippet = DataReaderExtensions2.GetString(reader, SnippetField);
			Collaborators = DataReaderExtensions2.GetString(reader, CollaboratorsField);
			// Attachment columns are read after the note's own columns. The base initialization
			// runs last and supplies the returned instance.
			AttachsContainer.LoadFromReader(reader);

			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		#endregion

		/// <summary>
		/// Adds an attachment file from an application
		/// </summary>
		/// <param name="dbFile">The file to add.</param>
		public void AttachFile(DbFile dbFile)
		{
			AttachsContainer.AddAttachment(dbFile);
		}		

		private void InitializeAttachsContainer()
		{
			// The container writes this note's id into each attached file's NoteEntryId through
			// the lambda, which links files back to their note.
			AttachsContainer = new ArtifactAttachments<NoteEntry>(this, "NoteEntryId", (dbFile, id) => dbFile.NoteEntryId = id, ArtifactFileMode.Attachment);
		}

		/// <summary>
		/// This is a lazy iterator that yields all attachments first and then the point. Reading
		/// GeolocationData here can trigger the lazy creation from the id.
		/// </summary>
		private IEnumerable<IKeyAbstraction> GetRelatedObjects()
		{
			foreach (var attach in Attachs)
			{
				yield return attach;
			}

			var geolocationData = GeolocationData;
			if (geolocationData != null)
			{
				yield return geolocationData;
			}
		}

		/// <summary>
		/// Builds sort keys over both date columns from the given key.
		/// </summary>
		public static SortKey[] GetDateFilters(SortKey sortKey)
		{
			return SortKey.FromNames(sortKey, new[] {CreationDateUtcField, ModificationDateUtcField}, null);
		}

		/// <summary>
		/// An explicit interface member is not reachable through this, so the call binds to another
		/// GetProfileId and does not recurse into itself; the same holds for the three members
		/// below.
		/// </summary>
		int IOrderedItem.GetProfileId()
		{
			return this.GetProfileId();
		}

		void IOrderedItem.SetProfileId(int value)
		{
			this.SetProfileId(value);
		}

		int IOrderedItem.GetDiskId()
		{
			return this.GetDiskId();
		}

		void IOrderedItem.SetDiskId(int value)
		{
			this.SetDiskId(value);
		}

		/// <summary>
		/// Gives the attachment container the note's disk and profile ids through the host
		/// interface.
		/// </summary>
		int IAttachmentHost.DiskId
		{
			get { return this.GetDiskId(); }
		}

		int IAttachmentHost.ProfileId
		{
			get { return this.GetProfileId(); }
		}

		#endregion
	}
}
