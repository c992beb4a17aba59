/*
 * Contracts for media records with cache source, session target and entries, for labeled items,
 * file attributes, editable media properties and audio tags.
 */
using System;
using System.Collections.Generic;

public interface IMediaRecord
{
	string Title { get; }

	string Description { get; }

	TimeSpan Duration { get; }

	CacheSettings Source { get; }

	SessionSettings Target { get; }

	CacheEntry3 Entry { get; }

	List<CacheEntry3> Entries { get; }

	List<SessionSettings> Targets { get; }
}

public interface IHasLabel
{
	string Label { get; }
}

/// <summary>
/// Every member is read-only except the destination, which can change only through SetDestination.
/// </summary>
public interface IFileAttributes
{
	int Attempts { get; }

	long Size { get; }

	string Hash { get; }

	string Source { get; }

	string Destination { get; }

	void SetDestination(string value);

	string Owner { get; }

	string Category { get; }

	DateTime CreatedAt { get; }

	DateTime ModifiedAt { get; }

	DateTime AccessedAt { get; }

	string Comment { get; }

	string Notes { get; }
}

/// <summary>
/// IMediaProperties and IAudioTags have setters on every member, unlike the read-only record
/// interfaces above them.
/// </summary>
public interface IMediaProperties
{
	string Title { get; set; }

	string Author { get; set; }

	string Subject { get; set; }

	int Width { get; set; }

	int Height { get; set; }

	string Format { get; set; }

	string Codec { get; set; }
}

public interface IAudioTags
{
	string Artist { get; set; }

	string Album { get; set; }

	string Genre { get; set; }

	string Year { get; set; }
}
