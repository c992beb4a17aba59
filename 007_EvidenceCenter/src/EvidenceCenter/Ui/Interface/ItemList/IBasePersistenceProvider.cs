/*
 * Stores the UI theme as an integer together with the display scaling factor, and both can be read
 * and written.
 */
namespace EvidenceCenter.Ui.Interface.ItemList
{
	public interface IBasePersistenceProvider
	{
		int Theme
		{
			get;
			set;
		}

		double ScalingFactor
		{
			get;
			set;
		}
	}
}
