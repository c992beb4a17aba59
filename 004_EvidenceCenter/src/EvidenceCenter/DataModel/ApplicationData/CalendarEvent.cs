/*
 * Models a calendar entry as a database artifact kept in the CalendarEvent table of the main
 * group. For writing, its columns are named in one array and valued in a matching array, each
 * appended to what the base class supplies. For reading, InitializeSpecificByReader takes the same
 * columns back by name. The linked geolocation point is stored only as an id and is loaded lazily
 * the first time GeolocationData is read, which the geofence and related-object members then use.
 * Profile and disk ids go through base-class methods, and the explicit IOrderedItem members pass
 * straight through to them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Geolocation;

namespace EvidenceCenter.DataModel.ApplicationData
{
  public sealed class CalendarEvent : ArtifactModelBase<CalendarEvent>, ICalendarEvent, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, GeoFenceRecord, IAttachmentHolder
  {
    private const string TravelTimeFieldName = "TravelTime";
    private const string UrlFieldName = "Url";
    private const string ParticipantsFieldName = "Participants";
    private const string GeolocationDataIdFieldName = "GeolocationDataId";
    private const string StartTimeUtcFieldName = "StartTimeUtc";
    private const string EndTimeUtcFieldName = "EndTimeUtc";
    private string recurrence;
    private string organizer;
    private string location;
    private string description;
    private string notes;
    private DateTime startTimeUtc;
    private DateTime endTimeUtc;
    private int travelTime;
    private string url;
    private string participants;
    private int geolocationDataId;
    private IGeolocationData geolocationData;

    [NonSerialized]
    internal string transientState;

    /// <summary>
    /// Event recurrence.
    /// </summary>
    public string Recurrence
    {
      get
      {
        return this.recurrence;
      }
      set
      {
        this.recurrence = value;
      }
    }

    /// <summary>
    /// Who organized the event.
    /// </summary>
    public string Organizer
    {
      get
      {
        return this.organizer;
      }
      set
      {
        this.organizer = value;
      }
    }

    /// <summary>
    /// Location of the event.
    /// </summary>
    public string Location
    {
      get
      {
        return this.location;
      }
      set
      {
        this.location = value;
      }
    }

    /// <summary>
    /// Description of the event.
    /// </summary>
    public string Description
    {
      get
      {
        return this.description;
      }
      set
      {
        this.description = value;
      }
    }

    /// <summary>
    /// Notes about the event.
    /// </summary>
    public string Notes
    {
      get
      {
        return this.notes;
      }
      set
      {
        this.notes = value;
      }
    }

    /// <summary>
    /// Date and time the event starts.
    /// </summary>
    public DateTime StartTimeUtc
    {
      get
      {
        return this.startTimeUtc;
      }
      set
      {
        this.startTimeUtc = value;
      }
    }

    /// <summary>
    /// Date and time the event will end.
    /// </summary>
    public DateTime EndTimeUtc
    {
      get
      {
        return this.endTimeUtc;
      }
      set
      {
        this.endTimeUtc = value;
      }
    }

    /// <summary>
    /// No unit is shown for this value. Neither constructor sets it, so it is 0 unless it is
    /// assigned here or read from the TravelTime column.
    /// </summary>
    public int TravelTime
    {
      get
      {
        return this.travelTime;
      }
      set
      {
        this.travelTime = value;
      }
    }

    /// <summary>
    /// URL associated with the event.
    /// </summary>
    public string Url
    {
      get
      {
        return this.url;
      }
      set
      {
        this.url = value;
      }
    }

    /// <summary>
    /// People associated with the event.
    /// </summary>
    public string Participants
    {
      get
      {
        return this.participants;
      }
      set
      {
        this.participants = value;
      }
    }

    /// <summary>
    /// ID of geolocation data associated with the event.
    /// </summary>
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

    // One record carries at most one point: counted 1 when it is set, and it is both the best
    // point and the one stored.
    int GeoFenceRecord.CountGeolocationData() => GeolocationData == null ? 0 : 1;

    IGeolocationData GeoFenceRecord.BestGeolocationData() => GeolocationData;

    IGeolocationData GeoFenceRecord.ToDatabaseStorableObject() => GeolocationData;

    /// <summary>
    /// Geolocation data associated with the event.
    /// </summary>
    public IGeolocationData GeolocationData
    {
      get
      {
        // Loads the point on first read using the current GeolocationDataId, then caches it, so
        // later changes to GeolocationDataId do not reload it while an object is cached. The
        // setter only replaces the cached object: the id is what gets stored, and assigning an
        // object leaves GeolocationDataId as it was.
        return this.geolocationData ?? (this.geolocationData = (IGeolocationData) DatabaseInstanceHelper.CreateInstance<EvidenceCenter.DataModel.Geolocation.GeolocationData>(this.GeolocationDataId, (object) null));
      }
      set
      {
        this.geolocationData = value;
      }
    }

    public bool HasRelatedObjects
    {
      get
      {
        // Only a positive id counts as a link, so 0 and negative ids mean no point.
        return this.GeolocationDataId > 0;
      }
    }

    public IEnumerable<IKeyAbstraction> RelatedObjects
    {
      get
      {
        // The check uses the same positive-id rule as HasRelatedObjects, so the two stay
        // consistent. For id 0 the result is empty; for id 7 it is one element, and reading
        // GeolocationData loads the point if it is not cached yet.
        if (this.GeolocationDataId <= 0)
          return Enumerable.Empty<IKeyAbstraction>();
        return (IEnumerable<IKeyAbstraction>) new IKeyAbstraction[1]
        {
          (IKeyAbstraction) this.GeolocationData
        };
      }
    }

    /// <summary>
    /// The table name is fixed and shared by every instance. The DbGroup and KeyAbstractionType
    /// overrides below are fixed in the same way.
    /// </summary>
    public override string TableName
    {
      get
      {
        return "CalendarEvent";
      }
    }

    public override DbGroup DbGroup
    {
      get
      {
        return DbGroup.Main;
      }
    }

    public override KeyAbstractionType KeyAbstractionType
    {
      get
      {
        return KeyAbstractionType.CalendarEvent;
      }
    }

    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
      // These names must stay in the same order as the values in GetSpecificValuesToStore, and
      // they match the names read in InitializeSpecificByReader. A new column has to be added at
      // the same position in all three places.
      return base.GetSpecificFieldsToStore(dbEngine).Concat<string>((IEnumerable<string>) new string[11]
      {
        "Recurrence",
        "Organizer",
        "Location",
        "Description",
        "Notes",
        "StartTimeUtc",
        "EndTimeUtc",
        "TravelTime",
        "Url",
        "Participants",
        "GeolocationDataId"
      });
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
      // Each value pairs by position with the name list in GetSpecificFieldsToStore: the first
      // value is Recurrence and the eleventh is GeolocationDataId. The geolocation object itself
      // is not written here, only its id.
      return base.GetSpecificValuesToStore(dbEngine).Concat<object>((IEnumerable<object>) new object[11]
      {
        (object) this.Recurrence,
        (object) this.Organizer,
        (object) this.Location,
        (object) this.Description,
        (object) this.Notes,
        (object) this.StartTimeUtc,
        (object) this.EndTimeUtc,
        (object) this.TravelTime,
        (object) this.Url,
        (object) this.Participants,
        (object) this.GeolocationDataId
      });
    }

    /// <summary>
    /// Every field stays at its default in this constructor. Strings are null, numbers are 0 and
    /// times are default(DateTime), until InitializeSpecificByReader fills them.
    /// </summary>
    [Obsolete("Used only by ORM")]
    public CalendarEvent()
    {
    }

    /// <summary>
    /// SetProfileId stores profileId at the profile level and SetDiskId stores diskId at the disk
    /// level.
    /// </summary>
    public CalendarEvent(string recurrence, string organizer, string location, string description, string notes, DateTime startTimeUtc, DateTime endTimeUtc, int profileId, int diskId)
    {
      // TravelTime, Url, Participants and GeolocationDataId are not parameters here, so they keep
      // their defaults of 0 or null.
      this.Recurrence = recurrence;
      this.Organizer = organizer;
      this.Location = location;
      this.Description = description;
      this.Notes = notes;
      this.StartTimeUtc = startTimeUtc;
      this.EndTimeUtc = endTimeUtc;
      this.SetProfileId(profileId);
      this.SetDiskId(diskId);
    }

    public CalendarEvent(IProfile profile, string description, string notes, DateTime startTimeUtc, int diskId)
    {
      // This shorter form sets the profile object instead of a profile id and leaves EndTimeUtc at
      // default(DateTime). Recurrence, Organizer and Location stay null.
      this.Profile = profile;
      this.Description = description;
      this.Notes = notes;
      this.StartTimeUtc = startTimeUtc;
      this.SetDiskId(diskId);
    }

    protected override CalendarEvent InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
      // This class's columns are read before the base call, so its own fields are already set when
      // the base initialization runs. The base method's result is returned as this method's
      // result.
      this.Recurrence = DataReaderExtensions2.GetString(reader, "Recurrence");
      this.Organizer = DataReaderExtensions2.GetString(reader, "Organizer");
      this.Location = DataReaderExtensions2.GetString(reader, "Location");
      this.Description = DataReaderExtensions2.GetString(reader, "Description");
      this.Notes = DataReaderExtensions2.GetString(reader, "Notes");
      this.StartTimeUtc = DataReaderExtensions2.GetDateTime(reader, "StartTimeUtc");
      this.EndTimeUtc = DataReaderExtensions2.GetDateTime(reader, "EndTimeUtc");
      this.TravelTime = DataReaderExtensions2.GetInt(reader, "TravelTime");
      this.Url = DataReaderExtensions2.GetString(reader, "Url");
      this.Participants = DataReaderExtensions2.GetString(reader, "Participants");
      this.GeolocationDataId = DataReaderExtensions2.GetInt(reader, "GeolocationDataId");
      return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }

    public static SortKey[] FindByTimeWindow(SortKey key)
    {
      // The start column comes first and the end column second, with the caller's key and a null
      // third argument passed through to SortKey.FromNames.
      return SortKey.FromNames(key, new string[2]{ "StartTimeUtc", "EndTimeUtc" }, (SortKey) null);
    }

    /// <summary>
    /// Returns the profile id, which SetProfileId writes.
    /// </summary>
    int IOrderedItem.GetProfileId()
    {
      // This explicit interface member calls the class's own GetProfileId, not itself, so a caller
      // holding an IOrderedItem reads the same value as a direct caller.
      return this.GetProfileId();
    }

    void IOrderedItem.SetProfileId(int value)
    {
      // Writes through to the class's SetProfileId, so setting the id via IOrderedItem and via the
      // constructor both reach the same store.
      this.SetProfileId(value);
    }

    /// <summary>
    /// Returns the disk id, which SetDiskId writes.
    /// </summary>
    int IOrderedItem.GetDiskId()
    {
      return this.GetDiskId();
    }

    void IOrderedItem.SetDiskId(int value)
    {
      // Like the profile-id setter, this passes straight to the class's SetDiskId, which both
      // constructors also call.
      this.SetDiskId(value);
    }
  }
}
