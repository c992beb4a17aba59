using System.Collections.Generic;

namespace EvidenceCenter.Base.Acquisition.Mobile
{
    /// <summary>
    /// Spreadtrum acquisition settings that are written into the image's device info.
    /// </summary>
    public interface ISpreadtrumAcquisitionOptions : IMobileAcquisitionOptions
    {
        string ChipVersion { get; set; }

        List<string> Partitions { get; set; }
    }
}
