/*
 * Holds a case's per-disk dashboard statistics and disk information. Before storing them, the
 * constructor removes entries for archive parts that have almost no artifacts. The pruning changes
 * the caller's list and dictionary in place, so the caller sees the removals too.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.Logging;
using Fennetor.IO.Handles;

namespace EvidenceCenter.Ui.Interface.Dashboard
{
	public class DashboardDisksStatisticsForCase
	{
		public List<EvidenceCenter.ViewDataProvider.Interfaces.Data.Dashboard.DiskInfo> AllStatisticsData { get; }
		public Dictionary<int, IDiskInformation> AllDiskInformation { get; }

		public DashboardDisksStatisticsForCase(List<EvidenceCenter.ViewDataProvider.Interfaces.Data.Dashboard.DiskInfo> allStatisticData, Dictionary<int, IDiskInformation> allDiskInformation, IBasicLogger logger)
		{
			// Pruning runs before the properties are set, so the properties expose the filtered
			// collections.
			ExceptionHelper.SafeLoggedHandler(logger, () => FilterEmptyNestedArchiveSources(allStatisticData, allDiskInformation), null, null, false);

			AllStatisticsData = allStatisticData;
			AllDiskInformation = allDiskInformation;
		}

		private static void FilterEmptyNestedArchiveSources(List<EvidenceCenter.ViewDataProvider.Interfaces.Data.Dashboard.DiskInfo> allStatisticData, Dictionary<int, IDiskInformation> allDiskInformation)
		{
			var archiveEmptySources = allStatisticData.Where(info =>
			{
				// Each Disk must be a DashboardDisk, or this cast throws InvalidCastException.
				var disk = (DashboardDisk) info.Disk;
				// Only tar.gz or zip parts with a positive KeyDiskId are considered. Such a part
				// with 0 or 1 artifacts is removed.
				if (disk.KeyDiskId > 0 && (disk.KeyDeviceType == DeviceType.TarGzPart || disk.KeyDeviceType == DeviceType.ZipPart))
				{
					return info.ArtifactStatisticOfDisk.ArtifactCount <= 1;
				}
				return false;
			}).ToList();

			foreach (var dataToDelete in archiveEmptySources)
			{
				allStatisticData.Remove(dataToDelete);
				allDiskInformation.Remove(dataToDelete.Disk.Id);
			}
		}
	}
}
