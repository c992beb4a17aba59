using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Profiles
{
	/// <summary>
	/// Profile for imported memory-analysis results on loaded libraries; it holds no items of its own and only marks the import in the case history.
	/// </summary>
	public sealed class VolatilityDllInfoProfile : Profile
	{
		public override HistoryType HistoryType
		{
			get
			{
				return HistoryType.VolatilityDllInfo;
			}
		}

		public override int ProfileTypeId
		{
			get
			{
				return 39;
			}
		}

		public VolatilityDllInfoProfile()
		{
		}

		public VolatilityDllInfoProfile(string name)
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
