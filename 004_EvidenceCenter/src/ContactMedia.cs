/*
 * Tracks a contact's avatar and ringtone media: two stored file ids, an avatar timestamp, lazily
 * loaded file records and files queued for saving. ColumnNames and GetValues give the three
 * columns in matching order, and LoadFromReader fills them from a data row. Save writes any queued
 * avatar, then any queued ringtone, inside the caller's transaction and stores each new id on the
 * contact record. Setting an id clears the cached file, so the next load fetches the file for that
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

internal class ContactMedia
{
	public const string AvatarTimestamp = "AvatarTimestamp";

	public const string AvatarId = "AvatarId";

	private const string RingtoneId = "RingtoneId";

	private DbFile avatarFile;

	private DbFile ringtoneFile;

	private DbFile pendingRingtone;

	private DbFile pendingAvatar;

	private DateTime avatarUpdatedAt;

	private int avatarFileId;

	private int ringtoneFileId;

	[NonSerialized]
	private string tag;

	private static IDatabaseSession GetSession()
	{
		return AppServices.GetPrimaryFilter();
	}

	private static SqlRepository GetRepository()
	{
		return GetSession().ModelHelper;
	}

	public DateTime AvatarUpdatedAt()
	{
		return avatarUpdatedAt;
	}

	public void AvatarUpdatedAt(DateTime value)
	{
		avatarUpdatedAt = value;
	}

	public bool HasAvatar()
	{
		// A queued avatar counts even before it has an id, while HasMedia checks only saved ids.
		if (pendingAvatar != null || AvatarFileId() > 0)
		{
			return true;
		}
		return false;
	}

	public bool HasMedia()
	{
		if (AvatarFileId() > 0 || RingtoneFileId() > 0)
		{
			return true;
		}
		return false;
	}

	public IEnumerable<IKeyAbstraction> GetFiles()
	{
		// Either element is null when its id is zero or less.
		return new IDbFile[2] { LoadAvatarFile(), LoadRingtoneFile() };
	}

	public int AvatarFileId()
	{
		return avatarFileId;
	}

	public void AvatarFileId(int value)
	{
		// Dropping the cached file makes LoadAvatarFile look up the file for the new id instead of
		// returning the old one.
		avatarFile = null;
		avatarFileId = value;
	}

	public int RingtoneFileId()
	{
		return ringtoneFileId;
	}

	public void RingtoneFileId(int value)
	{
		ringtoneFile = null;
		ringtoneFileId = value;
	}

	public IReadOnlyList<DbFile> GetPendingFiles()
	{
		List<DbFile> list = new List<DbFile>();
		if (pendingAvatar != null)
		{
			list.Add(pendingAvatar);
		}
		if (pendingRingtone != null)
		{
			list.Add(pendingRingtone);
		}
		return list;
	}

	public IDbFile LoadRingtoneFile()
	{
		if (ringtoneFile == null)
		{
			// An id of zero or less means no ringtone. A found file is cached, but a null result
			// is looked up again on each call.
			ringtoneFile = RingtoneFileId() > 0 ? GetRepository().FindById<DbFile>(RingtoneFileId(), null) : null;
		}
		return ringtoneFile;
	}

	public IDbFile LoadAvatarFile()
	{
		if (avatarFile == null)
		{
			avatarFile = AvatarFileId() > 0 ? GetRepository().FindById<DbFile>(AvatarFileId(), null) : null;
		}
		return avatarFile;
	}

	public void SetPendingAvatar(DbFile file)
	{
		pendingAvatar = file;
	}

	private void SavePendingAvatar(IDbTransaction transaction, EvidenceWriter writer, IKeyAbstraction contact)
	{
		if (pendingAvatar != null)
		{
			DbFile dbFile = pendingAvatar;
			dbFile.Parent = contact;
			dbFile.ContactId = contact.Id;
			// The queue is cleared before saving, so a second Save call does not write the same
			// file again.
			pendingAvatar = null;
			DbFile.SaveGroupedByFileType(transaction, new DbFile[1] { dbFile }, writer);
			// The id is read after the save and then written to the contact's AvatarId column in
			// the same transaction.
			AvatarFileId(dbFile.Id);
			GetRepository().InsertFieldValues(transaction, (IDbRecord)contact, new string[1] { "AvatarId" }, new object[1] { AvatarFileId() });
		}
	}

	public void SetPendingRingtone(DbFile file)
	{
		pendingRingtone = file;
	}

	private void SavePendingRingtone(IDbTransaction transaction, EvidenceWriter writer, IKeyAbstraction contact)
	{
		if (pendingRingtone != null)
		{
			DbFile dbFile = pendingRingtone;
			dbFile.Parent = contact;
			dbFile.ContactId = contact.Id;
			pendingRingtone = null;
			DbFile.SaveGroupedByFileType(transaction, new DbFile[1] { dbFile }, writer);
			RingtoneFileId(dbFile.Id);
			GetRepository().InsertFieldValues(transaction, (IDbRecord)contact, new string[1] { "RingtoneId" }, new object[1] { RingtoneFileId() });
		}
	}

	public IReadOnlyList<string> ColumnNames()
	{
		// The order must match GetValues: timestamp, avatar id, ringtone id.
		return new string[3] { "AvatarTimestamp", "AvatarId", "RingtoneId" };
	}

	public IReadOnlyList<object> GetValues()
	{
		return new object[3]
		{
			AvatarUpdatedAt(),
			AvatarFileId(),
			RingtoneFileId()
		};
	}

	public void LoadFromReader(IDataReader reader)
	{
		AvatarUpdatedAt(DataReaderExtensions2.GetDateTime(reader, "AvatarTimestamp"));
		AvatarFileId(DataReaderExtensions2.GetInt(reader, "AvatarId"));
		RingtoneFileId(DataReaderExtensions2.GetInt(reader, "RingtoneId"));
	}

	public void Save(IDbTransaction transaction, EvidenceWriter writer, IKeyAbstraction contact)
	{
		// The avatar is saved before the ringtone, and each step does nothing when no file is
		// queued.
		SavePendingAvatar(transaction, writer, contact);
		SavePendingRingtone(transaction, writer, contact);
	}
}
