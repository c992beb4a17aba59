using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Profiles
{
	/// <summary>
	/// Profile for imported YARA scan results; it holds no items of its own and only marks the import in the case history.
	/// </summary>
	public sealed class YaraScanResultsProfile : Profile
	{
		public override HistoryType HistoryType
		{
			get
			{
				return HistoryType.YaraScanResult;
			}
		}

		public override int ProfileTypeId
		{
			get
			{
				return 36;
			}
		}

		public YaraScanResultsProfile()
		{
		}

		public YaraScanResultsProfile(string name)
			: base((IProfileSearchStrategy)null, name, name)
		{
		}

		protected override Profile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			// No profile-specific columns are read, so the instance is returned unchanged.
			return this;
		}
	}
}
