using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using Fennetor.Resources;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel
{
	/// <summary>
	/// This class based on all Artifact type.
	/// </summary>
	public abstract class ArtifactModelBase<T>: ProfileRecord2<T>, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction where T:ArtifactModelBase<T>,new()
	{
		#region Properties
		public abstract KeyAbstractionType KeyAbstractionType { get; }

		/// <summary>
		/// Штуки из менджера. Типа корзины, отмечено, обработано
		/// </summary>
		public int[] BookmarkIds				{ get; set; 				}
		public DeletedStatus IsDeleted			{ get; set; 				}
		public IVolumeInfo ArtifactPath				{ get; set; 				}
		public ISourceCatalog NotStoredArtifactPath		{ get; set; 				}
        public string ArtifactPathFullName      => ArtifactPath?.Label ?? String.Empty;

		[NonSerialized]
		internal string cachedFullName;
		
		private IVolume _disk;
		/// <summary>
		/// The disk is created once, on first access, from the disk id held by DiskBackedEntity,
		/// and is then cached.
		/// </summary>
		public IVolume Disk => _disk ?? (_disk = DatabaseInstanceHelper.CreateInstance<DiskSource>(this.GetDiskId(), null));

		private IProfile _profile;
		public IProfile Profile
		{
			// The profile is created lazily from base.GetProfileId() unless one was assigned.
			get { return _profile ?? (_profile = DatabaseInstanceHelper.CreateInstance<Profile>(base.GetProfileId(), null)); }
			set
			{
				_profile = value;
				// Assigning null keeps the current profile id. Otherwise the profile's Id is
				// written back, so the next lazy load resolves to the same profile.
				base.SetProfileId(value?.Id ?? base.GetProfileId());
			}
		}
		#endregion Properties

		#region DatabaseFields
		/// <summary>
		/// The condition that picks this model's rows out of a table shared with other models;
		/// null for a model that has its table to itself.
		/// </summary>
		public virtual string ModelSliceCriterion => null;

		protected override IEnumerable<string> GetAdditionalFieldNames(DbEngine dbEngine) => base.GetAdditionalFieldNames(dbEngine).Concat(BookmarkExtensions.GetFieldNames());
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) => 
			base.GetSpecificFieldsToStore(dbEngine).Append("ArtifactPath").Append("DeletedStatus");
		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) => 
			base.GetSpecificValuesToStore(dbEngine).Append(ArtifactPathFullName).Append(IsDeleted);
		protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			// These columns are read first, and the base initializer runs last and supplies the
			// returned record.
			ArtifactPath = ArtifactFactory.OpenPath(DataReaderExtensions2.GetString(reader, "ArtifactPath"));
			IsDeleted = (DeletedStatus)DataReaderExtensions2.GetInt(reader, "DeletedStatus");
			BookmarkExtensions.ReadBookmarkIds(this, reader);
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}
		#endregion DatabaseFields

		/// <summary>
		/// Writes this record's bookmark data to the store for its DbGroup.
		/// </summary>
		public void Rebuild() => BookmarkExtensions.SaveArtifactToStore(this, AppServices.Services.GetSession(DbGroup));

		#region IOrderedItem implementation

		int IOrderedItem.GetProfileId() => base.GetProfileId();
		void IOrderedItem.SetProfileId(int value) => base.SetProfileId(value);
		int IOrderedItem.GetDiskId() => this.GetDiskId();
		void IOrderedItem.SetDiskId(int value) => this.SetDiskId(value);

		#endregion IOrderedItem implementation
	}
}
