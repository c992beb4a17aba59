/*
 * Stores an image file as a database record. It extends DbFile with fifteen picture columns, and
 * the reader method, StoredFieldNames and GetSpecificValuesToStore must list them in the same
 * order. Face results are held twice: as XML text in RecognizedFaces and as a face list
 * deserialized on demand. The Faces and IsClustered setters keep the text, the face count and the
 * cached cluster pairs in step. The geolocation row, the decoded image and the raw bytes are each
 * loaded on first access and then cached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Geolocation;
using EvidenceCenter.DataModel.Images.View;
using EvidenceCenter.DataModel.Interfaces;
using FaceRegWrapper;
using Fennetor.IO;
using FileInfo = Fennetor.IO.FileInfo;

public sealed class Picture : DbFile, IPicture, IDbFile, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IExtractable, GeoFenceRecord, IImageAnalysis, IDetectionResult, IAnalyzableMedia, IDisposable, IArchivable, IPreviewable
{
	/// <summary>
	/// Paired by position with ClusteringValues, so both must list RecognizedFaces and then
	/// IsClustered.
	/// </summary>
	public static readonly string[] ClusteringColumns = new string[2]
	{
		"RecognizedFaces",
		"IsClustered"
	};

	/// <summary>
	/// Appended after the base column names. GetSpecificValuesToStore must supply values in exactly
	/// this order, so the eleventh name, InterventionProb, receives ModificationProbability.
	/// </summary>
	public static readonly string[] StoredFieldNames = new string[15]
	{
		"TimePositionMilliseconds",
		"Width",
		"Height",
		"DetectorsResult",
		"RecognizedFacesCount",
		"IsPorn",
		"IsPornByNeuralNetwork",
		"IsGunByNeuralNetwork",
		"IsClustered",
		"RecognizedFaces",
		"InterventionProb",
		"GeolocationDataId",
		"CameraManufacturer",
		"CameraName",
		"SoftwareUsed"
	};

	public const string IsPornColumn = "IsPorn";

	public const string IsClusteredColumn = "IsClustered";

	public const string RecognizedFacesCountColumn = "RecognizedFacesCount";

	public const string IsGunByNeuralNetworkColumn = "IsGunByNeuralNetwork";

	public const string IsPornByNeuralNetworkColumn = "IsPornByNeuralNetwork";

	public const string RecognizedFacesColumn = "RecognizedFaces";

	public const string DetectorsResultColumn = "DetectorsResult";

	private const string InterventionProbColumn = "InterventionProb";

	public const string TextColumn = "Text";

	public const string CameraManufacturerColumn = "CameraManufacturer";

	public const string CameraNameColumn = "CameraName";

	public const string SoftwareUsedColumn = "SoftwareUsed";

	public const string GeolocationDataIdColumn = "GeolocationDataId";

	/// <summary>
	/// XML text of the face list. It is the stored form, and the source that Faces deserializes
	/// from.
	/// </summary>
	private string recognizedFaces;

	private int recognizedFacesCount;

	private long timePositionMilliseconds;

	private int width;

	private int height;

	private string detectorsResult;

	private bool isPorn;

	private bool isPornByNeuralNetwork;

	private bool isGunByNeuralNetwork;

	private int geolocationDataId;

	private string cameraManufacturer;

	private string cameraName;

	private string softwareUsed;

	/// <summary>
	/// Read from and written to the InterventionProb column.
	/// </summary>
	private double modificationProbability;

	/// <summary>
	/// Built from Faces by PictureClusterPairs and reset to null whenever IsClustered is set.
	/// </summary>
	private List<ICounterPair> pictureClusterPairs;

	private IGeolocationData geolocationData;

	/// <summary>
	/// Null until Faces is first read or set. After that it is the working copy that SerializeFaces
	/// writes back into recognizedFaces.
	/// </summary>
	private List<ExtractedFace> faces;

	private bool isClustered;

	/// <summary>
	/// Owned by this object and released by Dispose.
	/// </summary>
	private Image image;

	/// <summary>
	/// Holds the whole file once ImageData is first read. It is kept for the object's lifetime, and
	/// Dispose leaves it in place.
	/// </summary>
	private byte[] imageData;

	public string RecognizedFaces
	{
		get
		{
			return this.recognizedFaces;
		}
		set
		{
			this.recognizedFaces = value;
		}
	}

	public int RecognizedFacesCount
	{
		get
		{
			return this.recognizedFacesCount;
		}
		set
		{
			this.recognizedFacesCount = value;
		}
	}

	public long TimePositionMilliseconds
	{
		get
		{
			return this.timePositionMilliseconds;
		}
		set
		{
			this.timePositionMilliseconds = value;
		}
	}

	public int Width
	{
		get
		{
			return this.width;
		}
		set
		{
			this.width = value;
		}
	}

	public int Height
	{
		get
		{
			return this.height;
		}
		set
		{
			this.height = value;
		}
	}

	public string DetectorsResult
	{
		get
		{
			return this.detectorsResult;
		}
		set
		{
			this.detectorsResult = value;
		}
	}

	public bool IsPorn
	{
		get
		{
			return this.isPorn;
		}
		set
		{
			this.isPorn = value;
		}
	}

	public bool IsPornByNeuralNetwork
	{
		get
		{
			return this.isPornByNeuralNetwork;
		}
		set
		{
			this.isPornByNeuralNetwork = value;
		}
	}

	public bool IsGunByNeuralNetwork
	{
		get
		{
			return this.isGunByNeuralNetwork;
		}
		set
		{
			this.isGunByNeuralNetwork = value;
		}
	}

	public int GeolocationDataId
	{
		get
		{
			return this.geolocationDataId;
		}
		set
		{
			this.geolocationDataId = value;
		}
	}

	public string CameraManufacturer
	{
		get
		{
			return this.cameraManufacturer;
		}
		set
		{
			this.cameraManufacturer = value;
		}
	}

	public string CameraName
	{
		get
		{
			return this.cameraName;
		}
		set
		{
			this.cameraName = value;
		}
	}

	public string SoftwareUsed
	{
		get
		{
			return this.softwareUsed;
		}
		set
		{
			this.softwareUsed = value;
		}
	}

	public double ModificationProbability
	{
		get
		{
			return this.modificationProbability;
		}
		set
		{
			this.modificationProbability = value;
		}
	}

	public override KeyAbstractionType KeyAbstractionType
	{
		get
		{
			return KeyAbstractionType.Picture;
		}
	}

	public override bool HasRelatedObjects
	{
		get
		{
			// A positive GeolocationDataId counts as a related object even when the base class
			// reports none.
			return (base.HasRelatedObjects || GeolocationDataId > 0) ? true : false;
		}
	}

	public IEnumerable<object> ClusteringValues
	{
		get
		{
			return new List<object>
			{
				RecognizedFaces,
				IsClustered
			};
		}
	}

	public IEnumerable<int> FaceClusterIds
	{
		get
		{
			// Projects Total from each cluster pair and sorts the values in ascending order. The
			// query runs again on every enumeration.
			return from x in PictureClusterPairs
				select x.Total into x
				orderby x
				select x;
		}
	}

	public IEnumerable<ICounterPair> PictureClusterPairs
	{
		get
		{
			// Built once from Faces. The IsClustered setter clears it so that the next read
			// rebuilds it.
			if (pictureClusterPairs != null)
			{
				return pictureClusterPairs;
			}
			pictureClusterPairs = new List<ICounterPair>();
			foreach (ExtractedFace face in Faces)
			{
				// Adds one pair per face, even when faces share a cluster, so three faces give
				// three pairs.
				pictureClusterPairs.Add(new PictureCluster(Id, face.cluster));
			}
			return pictureClusterPairs;
		}
	}

	public IRecordMetadata S21ExportData => FileTypeResolver.BuildArtifactRecord(this);

	public IFileTimes LaceExportData => new TimedItem(FilePath, FileCreationTime, FileModificationTime, FileAccessTime);

	public IFileAttributes VicsExportData
	{
		get
		{
			// Fills a document record from the file size, the hash info, the three file times, the
			// camera fields and the paths. When HashInfo is null, both hash-based values are null.
			DocumentRecord record = new DocumentRecord();
			record.set_Size(FileSizeInBytes);
			record.set_Owner(HashInfo?.Md5);
			record.set_Category(HashInfo?.Sha1);
			record.set_CreatedAt(FileCreationTime);
			record.set_ModifiedAt(FileModificationTime);
			record.set_AccessedAt(FileAccessTime);
			record.set_Comment(CameraName);
			record.set_Notes(CameraManufacturer);
			record.set_Hash(FileName);
			record.set_Source(GuiFriendlyFilePath);
			// The artifact path's label is stored as the destination.
			record.SetDestination(ArtifactPath.Label);
			return record;
		}
	}

	public override IEnumerable<IKeyAbstraction> RelatedObjects
	{
		get
		{
			// Copies the base objects into a new list so that adding the geolocation entry does
			// not touch the base sequence.
			List<IKeyAbstraction> list = base.HasRelatedObjects ? new List<IKeyAbstraction>(base.RelatedObjects) : new List<IKeyAbstraction>();
			if (GeolocationDataId > 0)
			{
				// Reading GeolocationData may load the row by id here.
				list.Add((IKeyAbstraction)GeolocationData);
			}
			return list;
		}
	}

	public bool ContainsText
	{
		get
		{
			if (string.IsNullOrEmpty(DetectorsResult))
			{
				return false;
			}
			// Searches anywhere in the detector output, ignoring case, so "Faces;TEXT" gives true.
			// A null or empty result has already returned false.
			return DetectorsResult.IndexOf("Text", StringComparison.InvariantCultureIgnoreCase) != -1;
		}
	}

	// One record carries at most one point: counted 1 when it is set, and it is both the best
	// point and the one stored.
	int GeoFenceRecord.CountGeolocationData() => GeolocationData == null ? 0 : 1;

	IGeolocationData GeoFenceRecord.BestGeolocationData() => GeolocationData;

	IGeolocationData GeoFenceRecord.ToDatabaseStorableObject() => GeolocationData;

	public IGeolocationData GeolocationData
	{
		get
		{
			// Looks the row up by GeolocationDataId on first access. A null result is stored as
			// null, so the lookup repeats on the next access.
			return geolocationData ?? (geolocationData = DbFile.ModelHelper.FindById<GeolocationData>(GeolocationDataId, null));
		}
		set
		{
			geolocationData = value;
		}
	}

	public IMediaMetadata ForgeryData
	{
		get
		{
			// Not cached: each read queries for the first forgery record whose ParentId equals
			// this record's Id.
			return DbFile.ModelHelper.FindFirst<ForgeryDetectionData>(DbFile.SqlExpression.Equal("ParentId", Id, null), null);
		}
	}

	public IEnumerable<ExtractedFace> Faces
	{
		get
		{
			// Deserializes RecognizedFaces only once, with a factory for an empty list as the
			// fallback.
			return faces ?? (faces = SerializationHelper.LoadWithFallback(RecognizedFaces, () => new List<ExtractedFace>()));
		}
		set
		{
			// A non-empty input is copied, serialized to XML and counted, so two faces give
			// RecognizedFacesCount 2.
			if (value != null && value.Any())
			{
				faces = new List<ExtractedFace>(value);
				RecognizedFaces = (SerializeFaces(faces));
				RecognizedFacesCount = value.Count();
			}
			else
			{
				// Null or empty input sets the text to null rather than to the empty string the
				// constructors use. It keeps an empty list, so the getter will not deserialize
				// again.
				RecognizedFaces = null;
				faces = new List<ExtractedFace>();
				RecognizedFacesCount = 0;
			}
		}
	}

	public bool IsClustered
	{
		get
		{
			return isClustered;
		}
		set
		{
			// Marking the picture clustered re-serializes the loaded faces, so changes made to
			// those face objects reach RecognizedFaces before storing. The pair cache is dropped
			// in every case.
			if (faces != null && value)
			{
				RecognizedFaces = (SerializeFaces(faces));
			}
			pictureClusterPairs = null;
			isClustered = value;
		}
	}

	public Image Image
	{
		get
		{
			// Loads the image once and disposes the FileInfo even if loading throws. The image
			// stays cached until Dispose.
			if (this.image == null)
			{
				FileInfo fileInfo = FileInfo;
				try
				{
					this.image = ImageLoader.LoadImage(fileInfo);
				}
				finally
				{
					if (fileInfo != null)
					{
						((IDisposable)fileInfo).Dispose();
					}
				}
			}
			return this.image;
		}
	}

	public byte[] ImageData
	{
		get
		{
			if (imageData != null)
			{
				return imageData;
			}
			FileInfo fileInfo = FileInfo;
			try
			{
				// Reads the entire file on the first call only, and later calls return the same
				// array.
				imageData = global::Fennetor.IO.File.ReadAllBytes(fileInfo);
				return imageData;
			}
			finally
			{
				if (fileInfo != null)
				{
					((IDisposable)fileInfo).Dispose();
				}
			}
		}
	}

	public Picture()
		: base(ArtifactCategory.Option1)
	{
		// Every constructor starts the detector output and the face text as empty strings.
		DetectorsResult = string.Empty;
		RecognizedFaces = string.Empty;
	}

	public Picture(IProfile profile)
		: base(profile, ArtifactCategory.Option1)
	{
		DetectorsResult = string.Empty;
		RecognizedFaces = string.Empty;
	}

	public Picture(IProfile profile, FileInfo fileInfo)
		: base(ArtifactCategory.Option1, profile, fileInfo)
	{
		DetectorsResult = string.Empty;
		RecognizedFaces = string.Empty;
	}

	public Picture(IProfile profile, string filePath)
		: base(ArtifactCategory.Option1, profile, filePath)
	{
		DetectorsResult = string.Empty;
		RecognizedFaces = string.Empty;
	}

	protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, System.Data.IDataReader reader, object additionalArg)
	{
		TimePositionMilliseconds = DataReaderExtensions2.GetLong(reader, "TimePositionMilliseconds");
		Width = DataReaderExtensions2.GetInt(reader, "Width");
		Height = DataReaderExtensions2.GetInt(reader, "Height");
		IsPorn = DataReaderExtensions2.GetBool(reader, "IsPorn");
		IsPornByNeuralNetwork = DataReaderExtensions2.GetBool(reader, "IsPornByNeuralNetwork");
		IsGunByNeuralNetwork = DataReaderExtensions2.GetBool(reader, "IsGunByNeuralNetwork");
		DetectorsResult = DataReaderExtensions2.GetString(reader, "DetectorsResult");
		RecognizedFacesCount = DataReaderExtensions2.GetInt(reader, "RecognizedFacesCount");
		// IsClustered is assigned before RecognizedFaces. On a freshly built object faces is null,
		// so this setter serializes nothing, and the next line then loads the stored face text.
		IsClustered = DataReaderExtensions2.GetBool(reader, "IsClustered");
		RecognizedFaces = DataReaderExtensions2.GetString(reader, "RecognizedFaces");
		// The stored InterventionProb value becomes ModificationProbability.
		ModificationProbability = DataReaderExtensions2.GetValue<double>(reader, "InterventionProb");
		GeolocationDataId = DataReaderExtensions2.GetInt(reader, "GeolocationDataId");
		CameraManufacturer = DataReaderExtensions2.GetString(reader, "CameraManufacturer");
		CameraName = DataReaderExtensions2.GetString(reader, "CameraName");
		SoftwareUsed = DataReaderExtensions2.GetString(reader, "SoftwareUsed");
		return this;
	}

	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		return base.GetSpecificFieldsToStore(dbEngine).Concat(StoredFieldNames);
	}

	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		// Each value sits at the same position as its name in StoredFieldNames. Inserting or
		// reordering an entry in only one of the two lists stores values under the wrong columns.
		return base.GetSpecificValuesToStore(dbEngine).Concat(new object[15]
		{
			TimePositionMilliseconds,
			Width,
			Height,
			DetectorsResult,
			RecognizedFacesCount,
			IsPorn,
			IsPornByNeuralNetwork,
			IsGunByNeuralNetwork,
			IsClustered,
			RecognizedFaces,
			ModificationProbability,
			GeolocationDataId,
			CameraManufacturer,
			CameraName,
			SoftwareUsed
		});
	}

	/// <summary>
	/// Replaces only the cached object. GeolocationDataId, which drives RelatedObjects and storage,
	/// is left unchanged.
	/// </summary>
	public void SetGeolocation(GeolocationData geolocationData)
	{
		this.geolocationData = geolocationData;
	}

	public void BindRelatedFaces(PictureData pictureData, Func<string, PropertyFilter> filterFactory)
	{
		if (pictureData != null)
		{
			// Wraps each entry in a CatalogItem built with the filter factory and attaches it to
			// this picture. A null pictureData attaches nothing.
			EnumerableExtensions.ForEach(pictureData, delegate(SymbolEntry p)
			{
				AttachMetaProperty(new CatalogItem(this, p, filterFactory));
			});
		}
	}

	private static string SerializeFaces(List<ExtractedFace> faceList)
	{
		if (faceList == null)
		{
			return null;
		}
		// An empty list yields null rather than empty XML, which matches the empty case of the
		// Faces setter.
		if (faceList.Count <= 0)
		{
			return null;
		}
		return SerializationHelper.SerializeToXml(faceList);
	}

	public void Dispose()
	{
		// Clears the field before disposing, so a later read of Image reloads the file instead of
		// returning a disposed object.
		Image image = this.image;
		try
		{
			this.image = null;
		}
		finally
		{
			if (image != null)
			{
				((IDisposable)image).Dispose();
			}
		}
	}

	public Image GetImage()
	{
		// Loads a new image on every call without touching the cache, so the caller owns and must
		// dispose the result.
		FileInfo fileInfo = FileInfo;
		try
		{
			return ImageLoader.LoadImage(fileInfo);
		}
		finally
		{
			if (fileInfo != null)
			{
				((IDisposable)fileInfo).Dispose();
			}
		}
	}

	/// <summary>
	/// Skin reads and writes the IsPorn flag.
	/// </summary>
	bool IPicture.Skin { get => IsPorn; set => IsPorn = value; }

	void IPicture.SetWidth(int width) => Width = width;

	void IPicture.SetHeight(int height) => Height = height;

	/// <summary>
	/// The explicit interface members forward to the two base classes. GetProfileId and SetProfileId go through
	/// ProfileRecord2, and GetDiskId and SetDiskId go through DiskBackedEntity.
	/// </summary>
	int IOrderedItem.GetProfileId()
	{
		return this.GetProfileId();
	}

	void IOrderedItem.SetProfileId(int id)
	{
		this.SetProfileId(id);
	}

	int IOrderedItem.GetDiskId()
	{
		return this.GetDiskId();
	}

	void IOrderedItem.SetDiskId(int id)
	{
		this.SetDiskId(id);
	}
}
