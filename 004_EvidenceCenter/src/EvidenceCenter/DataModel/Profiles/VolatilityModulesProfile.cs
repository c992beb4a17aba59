using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Profiles
{
	/// <summary>
	/// Profile for imported memory-analysis kernel module results; it holds no items of its own and only marks the import in the case history.
	/// </summary>
	public sealed class VolatilityModulesProfile : Profile
	{
		public override HistoryType HistoryType
		{
			get
			{
				return HistoryType.VolatilityModules;
			}
		}

		public override int ProfileTypeId
		{
			get
			{
				return 42;
			}
		}

		public VolatilityModulesProfile()
		{
		}

		public VolatilityModulesProfile(string name)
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
