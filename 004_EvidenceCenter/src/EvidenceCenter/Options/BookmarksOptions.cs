using System;
using System.Collections.Generic;
using EvidenceCenter.Base.UI.Options;

namespace EvidenceCenter.Options;

/// <summary>
///    Persisting ALL bookmark categories, in order to see them where OtherBookmarks is not
///    initially populated, e.g. Messages, Timeline Analyzer, etc
/// </summary>
public class BookmarksOptions : BaseOptions
{
    /// <summary>
    /// Fixed section name under which these options are stored.
    /// </summary>
    public const string SectionName = "BookmarksOptions";

	public BookmarksOptions() { }

    /// <summary>
    /// Holds every bookmark category, so views that do not fill their own list still show them.
    /// </summary>
    public List<BookmarkCategory> Categories { get; set; }
}

[Serializable]
public class BookmarkCategory
{
	/// <summary>
	///     Unique identifier from the database.
	/// </summary>
	public int Id { get; set; }

	public string Name { get; set; }

	public string Color { get; set; }
}
