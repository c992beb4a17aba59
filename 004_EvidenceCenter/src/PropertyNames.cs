/*
 * Registers a fixed set of media tag properties, such as album, performers, lyrics and year, each
 * as a Resource keyed by its name, and offers lookup by name plus an enumeration of all of them.
 * The names are static readonly strings rather than constants, so they are assigned at type
 * initialization and cannot be used where a compile-time constant is required. The static
 * constructor fills the dictionary once, and GetAll and Get only read it afterwards.
 */
using System.Collections.Generic;
using System.Linq;

public static class PropertyNames
{
    /// <summary>
    /// Each name here is also the first argument of its Resource and the key of its entry. Its
    /// resource name is the name with "Property" appended, so "Album" gives "AlbumProperty".
    /// </summary>
    public static readonly string Album = "Album";
    public static readonly string Comments = "Comments";
    public static readonly string Conductor = "Conductor";
    public static readonly string DateTagged = "DateTagged";
    public static readonly string Description = "Description";
    public static readonly string FirstAlbumArtist = "FirstAlbumArtist";
    public static readonly string FirstComposer = "FirstComposer";
    public static readonly string FirstGenre = "FirstGenre";
    public static readonly string FirstPerformer = "FirstPerformer";
    public static readonly string JoinedAlbumArtists = "JoinedAlbumArtists";
    public static readonly string JoinedComposers = "JoinedComposers";
    public static readonly string JoinedGenres = "JoinedGenres";
    public static readonly string JoinedPerformers = "JoinedPerformers";
    public static readonly string Lyrics = "Lyrics";
    public static readonly string Publisher = "Publisher";
    public static readonly string Subtitle = "Subtitle";
    public static readonly string Title = "Title";
    public static readonly string Year = "Year";


    private static readonly IDictionary<string, Resource> AllPropertiesByName = new Dictionary<string, Resource>();

    /// <summary>
    /// Static field initializers, including the names above, run before this body, so each name is
    /// already set when it is used as a key. A repeated name would make Add throw during type
    /// initialization.
    /// </summary>
    static PropertyNames()
    {
        AllPropertiesByName.Add(Album,                  new Resource(Album,                 "AlbumProperty",                   AcquisitionMode.String));
        AllPropertiesByName.Add(Comments,               new Resource(Comments,              "CommentsProperty",                AcquisitionMode.String));
        AllPropertiesByName.Add(Conductor,              new Resource(Conductor,             "ConductorProperty",               AcquisitionMode.String));
        // DateTagged is the only entry read as DateTime2 and Year the only one read as Int, while
        // every other entry uses String.
        AllPropertiesByName.Add(DateTagged,             new Resource(DateTagged,            "DateTaggedProperty",              AcquisitionMode.DateTime2));
        AllPropertiesByName.Add(Description,            new Resource(Description,           "DescriptionProperty",             AcquisitionMode.String));
        AllPropertiesByName.Add(FirstAlbumArtist,       new Resource(FirstAlbumArtist,      "FirstAlbumArtistProperty",        AcquisitionMode.String));
        AllPropertiesByName.Add(FirstComposer,          new Resource(FirstComposer,         "FirstComposerProperty",           AcquisitionMode.String));
        AllPropertiesByName.Add(FirstGenre,             new Resource(FirstGenre,            "FirstGenreProperty",              AcquisitionMode.String));
        AllPropertiesByName.Add(FirstPerformer,         new Resource(FirstPerformer,        "FirstPerformerProperty",          AcquisitionMode.String));
        AllPropertiesByName.Add(JoinedAlbumArtists,     new Resource(JoinedAlbumArtists,    "JoinedAlbumArtistsProperty",      AcquisitionMode.String));
        AllPropertiesByName.Add(JoinedComposers,        new Resource(JoinedComposers,       "JoinedComposersProperty",         AcquisitionMode.String));
        AllPropertiesByName.Add(JoinedGenres,           new Resource(JoinedGenres,          "JoinedGenresProperty",            AcquisitionMode.String));
        AllPropertiesByName.Add(JoinedPerformers,       new Resource(JoinedPerformers,      "JoinedPerformersProperty",        AcquisitionMode.String));
        AllPropertiesByName.Add(Lyrics,                 new Resource(Lyrics,                "LyricsProperty",                  AcquisitionMode.String));
        AllPropertiesByName.Add(Publisher,              new Resource(Publisher,             "PublisherProperty",               AcquisitionMode.String));
        AllPropertiesByName.Add(Subtitle,               new Resource(Subtitle,              "SubtitleProperty",                AcquisitionMode.String));
        AllPropertiesByName.Add(Title,                  new Resource(Title,                 "TitleProperty",                   AcquisitionMode.String));
        AllPropertiesByName.Add(Year,                   new Resource(Year,                  "YearProperty",                    AcquisitionMode.Int));
    }

    public static IEnumerable<Resource> GetAll()
    {
        // Each call builds a new deferred query, and the result reflects the dictionary at
        // enumeration time. Distinct compares Resource values using their default equality.
        return AllPropertiesByName.Values.Distinct();
    }

    public static Resource Get(string propertyName)
    {
        Resource property;
        // An unknown name leaves property at its default rather than throwing, while a null name
        // makes the dictionary throw ArgumentNullException.
        AllPropertiesByName.TryGetValue(propertyName, out property);
        return property;
    }
}
