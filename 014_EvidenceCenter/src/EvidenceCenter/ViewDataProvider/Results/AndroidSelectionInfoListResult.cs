/*
 * Carries the partitions chosen for an Android acquisition back to the caller. The list is kept by
 * reference, so later changes the caller makes show through.
 */
using System.Collections.Generic;
using EvidenceCenter.Base.Acquisition;

namespace EvidenceCenter.ViewDataProvider.Results
{
    public class AndroidSelectionInfoListResult : ReturnedResultBase
    {
        private readonly List<IAndroidPartitionInfo> _selectedPartitions;

        public AndroidSelectionInfoListResult(List<IAndroidPartitionInfo> selectedPartitions)
        {
            _selectedPartitions = selectedPartitions;
        }

        public List<IAndroidPartitionInfo> SelectedPartitions => _selectedPartitions;
    }
}
