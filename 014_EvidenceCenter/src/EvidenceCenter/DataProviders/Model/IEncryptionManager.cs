namespace EvidenceCenter.DataProviders.Model
{
    /// <summary>
    /// The UI's access to the encryption service (encrypted disks, volumes and documents), held
    /// on EvidenceCenterGui for the views.
    /// </summary>
    public interface IEncryptionManager
    {
    }
}
