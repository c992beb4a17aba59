using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Profiles
{
	/// <summary>
	/// Profile of a Windows timeline (activity history) database; the stored row carries only the common profile columns.
	/// </summary>
	public sealed class WindowsTimelineProfile : Profile
	{
		public override HistoryType HistoryType
		{
			get
			{
				return HistoryType.WindowsTimelineGlobalUserHistory;
			}
		}

		public override int ProfileTypeId
		{
			get
			{
				return 28;
			}
		}

		public WindowsTimelineProfile()
		{
		}

		public WindowsTimelineProfile(IProfileSearchStrategy searchStrategy, Fennetor.IO.FileInfo fileInfo, string name)
			: base(searchStrategy, fileInfo, name)
		{
		}

		protected override Profile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			// No profile-specific columns are read, so the instance is returned unchanged.
			return this;
		}
	}
}
