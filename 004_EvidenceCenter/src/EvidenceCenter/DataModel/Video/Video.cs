/*
 * Video is a database-backed file record that adds frame size, video stream count and a
 * geolocation link to the columns and behaviour inherited from DbFile. When it is saved, the base
 * field names and values are extended with four video columns, and InitializeSpecificByReader
 * reads the same four columns back. The geolocation object is loaded lazily from GeolocationDataId
 * and is reported as a related object whenever that id is positive. The explicit IOrderedItem
 * methods route profile and disk ids to members on the class.
 */
using EvidenceCenter.DataModel.Video.View;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel.Video
{
	public sealed class Video : DbFile, IVideo, IMedia, IDbFile, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IAudioStore, IExtractable, IRelationOwner, IArchivable, IAnalyzableMedia, IImageAnalysis
	{
		private const string WidthColumnName = "Width";
		private const string HeightColumnName = "Height";
		public const string NumberOfVideoStreamsColumnName = "NumberOfVideoStreams";
		/// <summary>
		/// Filled by the static constructor, and the order must match the value array in
		/// GetSpecificValuesToStore because names and values are concatenated pairwise.
		/// </summary>
		public static readonly string[] StoreFieldNames;
		private int width;
		private int height;
		private int numberOfVideoStreams;
		private int geolocationDataId;
		private IGeolocationData geolocationData;
		/// <summary>
		/// Marked NonSerialized, so serialization leaves this field out.
		/// </summary>
		[NonSerialized]
		internal string scratchText;
		public int Width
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
		public int Height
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
		public int NumberOfVideoStreams
		{
			get
			{
				return numberOfVideoStreams;
			}
			set
			{
				numberOfVideoStreams = value;
			}
		}
		public int GeolocationDataId
		{
			get
			{
				return geolocationDataId;
			}
			set
			{
				geolocationDataId = value;
			}
		}
		public IGeolocationData GeolocationData
		{
			get
			{
				// A null lookup result is not cached, so each read repeats the query until
				// something is found. Changing GeolocationDataId later does not clear an object
				// that is already loaded.
				if (geolocationData == null)
				{
					geolocationData = ModelHelper.FindById<EvidenceCenter.DataModel.Geolocation.GeolocationData>(GeolocationDataId, null);
				}
				return geolocationData;
			}
			set
			{
				geolocationData = value;
			}
		}
		public override KeyAbstractionType KeyAbstractionType
		{
			get
			{
				return KeyAbstractionType.Video;
			}
		}
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			return base.GetSpecificFieldsToStore(dbEngine).Concat((IEnumerable<string>)StoreFieldNames);
		}
		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			// Width, Height, NumberOfVideoStreams and GeolocationDataId appear in the same
			// positions as in StoreFieldNames, for example value 0 goes with "Width".
			return base.GetSpecificValuesToStore(dbEngine).Concat((IEnumerable<object>)new object[4] { Width, Height, NumberOfVideoStreams, GeolocationDataId });
		}
		public IFileTimes LaceExportData
		{
			get
			{
				return new TimedItem(FilePath, FileCreationTime, FileModificationTime, FileAccessTime);
			}
		}
		public IRecordMetadata S21ExportData
		{
			get
			{
				return FileTypeResolver.BuildArtifactRecord(this);
			}
		}
		public override bool HasRelatedObjects
		{
			get
			{
				if (base.HasRelatedObjects)
				{
					return true;
				}
				// An id of 0 or below means no geolocation is linked.
				return GeolocationDataId > 0;
			}
		}
		public override IEnumerable<IKeyAbstraction> RelatedObjects
		{
			get
			{
				List<IKeyAbstraction> list;
				// The base list is copied rather than mutated, and the geolocation entry is
				// appended after it.
				if (base.HasRelatedObjects)
				{
					list = new List<IKeyAbstraction>(base.RelatedObjects);
				}
				else
				{
					list = new List<IKeyAbstraction>();
				}
				if (GeolocationDataId > 0)
				{
					list.Add((IKeyAbstraction)GeolocationData);
				}
				return list;
			}
		}
		/// <summary>
		/// Every constructor tags the record with ArtifactCategory.Option5.
		/// </summary>
		public Video()
			: base(ArtifactCategory.Option5)
		{
		}
		public Video(IProfile profile)
			: base(profile, ArtifactCategory.Option5)
		{
		}
		public Video(IProfile profile, Fennetor.IO.FileInfo fileInfo)
			: base(ArtifactCategory.Option5, profile, fileInfo)
		{
		}
		public Video(IProfile profile, string filePath)
			: base(ArtifactCategory.Option5, profile, filePath)
		{
		}
		protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			Width = DataReaderExtensions2.GetInt(reader, "Width");
			Height = DataReaderExtensions2.GetInt(reader, "Height");
			NumberOfVideoStreams = DataReaderExtensions2.GetInt(reader, "NumberOfVideoStreams");
			GeolocationDataId = DataReaderExtensions2.GetInt(reader, "GeolocationDataId");
			return this;
		}
		static Video()
		{
			StoreFieldNames = new string[4] { "Width", "Height", "NumberOfVideoStreams", "GeolocationDataId" };
		}
		/// <summary>
		/// These calls go through the class type, which cannot reach the explicit interface
		/// members, so they resolve to other members and do not recurse.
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
	}
}
