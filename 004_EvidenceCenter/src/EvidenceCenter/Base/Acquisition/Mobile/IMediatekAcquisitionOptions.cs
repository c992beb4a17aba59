namespace EvidenceCenter.Base.Acquisition.Mobile
{
    /// <summary>
    /// Preloader (MediaTek) acquisition settings that are written into the image's device info.
    /// </summary>
    public interface IMediatekAcquisitionOptions : IMobileAcquisitionOptions
    {
        string ChipVersion { get; set; }

        string StorageType { get; set; }

        string DownloadAgentPath { get; set; }

        string AuthFilePath { get; set; }
    }
}
