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

	public void AvatarUpdatedAt(DateTime A_0)
	{
		avatarUpdatedAt = A_0;
	}

	public bool HasAvatar()
	{
		// A pending avatar counts before it has an id, unlike HasMedia, which only looks at saved
		// ids.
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
		// This always holds two entries, and either may be null when its id is zero or less.
		return new IDbFile[2] { LoadAvatarFile(), LoadRingtoneFile() };
	}

	public int AvatarFileId()
	{
		return avatarFileId;
	}

	public void AvatarFileId(int A_0)
	{
		// The cache is dropped so a changed id is never served the old file.
		avatarFile = null;
		avatarFileId = A_0;
	}

	public int RingtoneFileId()
	{
		return ringtoneFileId;
	}

	public void RingtoneFileId(int A_0)
	{
		ringtoneFile = null;
		ringtoneFileId = A_0;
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
			// An id of zero or less means none is attached, so no lookup is made and the result
			// stays null.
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

	public void SetPendingAvatar(DbFile A_0)
	{
		pendingAvatar = A_0;
	}

	private void SavePendingAvatar(IDbTransaction A_0, EvidenceWriter A_1, IKeyAbstraction A_2)
	{
		if (pendingAvatar != null)
		{
			// Taking the pending file and clearing it before the save means that if the save
			// throws, the file is dropped rather than retried on a later Save.
			DbFile dbFile = pendingAvatar;
			dbFile.Parent = A_2;
			dbFile.ContactId = A_2.Id;
			pendingAvatar = null;
			// The file must be saved first, because the Id read on the next lines is the one it
			// gets from this save.
			DbFile.SaveGroupedByFileType(A_0, new DbFile[1] { dbFile }, A_1);
			// Setting the id through the setter also clears the cached avatar, so the next load
			// fetches the saved row.
			AvatarFileId(dbFile.Id);
			// This records the new id in the contact's own row inside the same transaction as the
			// file.
			GetRepository().InsertFieldValues(A_0, (IDbRecord)A_2, new string[1] { "AvatarId" }, new object[1] { AvatarFileId() });
		}
	}

	public void SetPendingRingtone(DbFile A_0)
	{
		pendingRingtone = A_0;
	}

	private void SavePendingRingtone(IDbTransaction A_0, EvidenceWriter A_1, IKeyAbstraction A_2)
	{
		if (pendingRingtone != null)
		{
			DbFile dbFile = pendingRingtone;
			dbFile.Parent = A_2;
			dbFile.ContactId = A_2.Id;
			pendingRingtone = null;
			DbFile.SaveGroupedByFileType(A_0, new DbFile[1] { dbFile }, A_1);
			RingtoneFileId(dbFile.Id);
			GetRepository().InsertFieldValues(A_0, (IDbRecord)A_2, new string[1] { "RingtoneId" }, new object[1] { RingtoneFileId() });
		}
	}

	public IReadOnlyList<string> ColumnNames()
	{
		// These names are in the same order as the values from GetValues.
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

	public void LoadFromReader(IDataReader A_0)
	{
		AvatarUpdatedAt(DataReaderExtensions2.GetDateTime(A_0, "AvatarTimestamp"));
		AvatarFileId(DataReaderExtensions2.GetInt(A_0, "AvatarId"));
		RingtoneFileId(DataReaderExtensions2.GetInt(A_0, "RingtoneId"));
	}

	public void Save(IDbTransaction A_0, EvidenceWriter A_1, IKeyAbstraction A_2)
	{
		// The avatar is saved before the ringtone, and each is skipped when nothing is pending.
		SavePendingAvatar(A_0, A_1, A_2);
		SavePendingRingtone(A_0, A_1, A_2);
	}
}
