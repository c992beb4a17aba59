/*
 * Totals artifact counts for one disk, both overall and per artifact type id. The totals come from
 * OverviewCountItem rows, either at construction or through later Append calls.
 */
using System.Collections.Generic;
using Fennetor.IO.ORM.Storage;

namespace EvidenceCenter.Ui.Interface.Dashboard
{
	public class ArtifactStatisticOfDisk
	{
		public int ArtifactCount { get; private set; }
		public IDictionary<int, int> CountOfArtifactTypes { get; }

		public ArtifactStatisticOfDisk()
		{
			ArtifactCount = 0;
			CountOfArtifactTypes = new Dictionary<int, int>();
		}

		/// <summary>
		/// Sets both totals directly from the single item.
		/// </summary>
		public ArtifactStatisticOfDisk(OverviewCountItem overviewCountItem)
		{
			ArtifactCount = overviewCountItem.Count;
			CountOfArtifactTypes = new Dictionary<int, int>
			{
				{overviewCountItem.Id, overviewCountItem.Count}
			};
		}

		/// <summary>
		/// Calling this() first gives an empty dictionary, so an empty list leaves both totals at
		/// zero.
		/// </summary>
		public ArtifactStatisticOfDisk(List<OverviewCountItem> overviewCountItems) : this()
		{
			foreach (var overviewCountItem in overviewCountItems)
			{
				Append(overviewCountItem);
			}
		}

		/// <summary>
		/// Adds the item's count to the overall total and to its type's entry, and creates the
		/// entry the first time a type appears. For example, items (7, 3) and (7, 2) give
		/// ArtifactCount 5 and {7: 5}.
		/// </summary>
		public void Append(OverviewCountItem overviewCountItem)
		{
			ArtifactCount += overviewCountItem.Count;

			var typeId = overviewCountItem.Id;

			if (CountOfArtifactTypes.ContainsKey(typeId))
			{
				CountOfArtifactTypes[typeId] += overviewCountItem.Count;
			}
			else
			{
				CountOfArtifactTypes[typeId] = overviewCountItem.Count;
			}
		}
	}
}
