using System.Data;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Profiles
{
	/// <summary>
	/// Profile of the WMI event subscriptions found on a source; the stored row carries only the common profile columns.
	/// </summary>
	public sealed class WmiEventSubscriptionsProfile : Profile
	{
		public override int ProfileTypeId
		{
			get
			{
				return 32;
			}
		}

		public WmiEventSubscriptionsProfile()
		{
		}

		public WmiEventSubscriptionsProfile(IProfileSearchStrategy searchStrategy, Fennetor.IO.FileInfo fileInfo, string name)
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
