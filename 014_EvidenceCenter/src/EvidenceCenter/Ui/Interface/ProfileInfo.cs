/*
 * Two immutable value types for profile data. ProfileInfo holds a profile's id, profile type,
 * history type, client type id and data type id. ProfileCountInfo pairs a profile id with an item
 * count and a file count.
 */
using EvidenceCenter.Base;

namespace EvidenceCenter.Ui.Interface
{
	public struct ProfileInfo
	{
		public readonly int Id;
		public readonly Fennetor.Core.DataModel.Profile.ProfileType ProfileTypeId;
		public readonly HistoryType HistoryTypeInfo;
		public readonly int ClientTypeId;
		public readonly int DataTypeInfoId;

		/// <summary>
		/// Calling this() zero-initializes the struct before the fields are assigned.
		/// </summary>
		public ProfileInfo(int id, Fennetor.Core.DataModel.Profile.ProfileType profileTypeId, HistoryType historyTypeInfo, int clientTypeId, int dataTypeInfoId) : this()
		{
			Id = id;
			HistoryTypeInfo = historyTypeInfo;
			ProfileTypeId = profileTypeId;
			ClientTypeId = clientTypeId;
			DataTypeInfoId = dataTypeInfoId;
		}
	}

	public struct ProfileCountInfo
	{
		public readonly int ProfileId;
		public readonly long Count;
		public readonly long FileCount;

		public ProfileCountInfo(int profileId, long count, long fileCount) : this()
		{
			ProfileId = profileId;
			Count = count;
			FileCount = fileCount;
		}
	}
}
