/*
 * Product feature modules, numbered 0 to 14 without gaps. The default value 0 is
 * ComputerForensics, so an unset FeatureModule reads as that module rather than as none.
 */
namespace EvidenceCenter.Launcher.Model
{
    public enum FeatureModule
    {
        ComputerForensics = 0,
        MobileForensics = 1,
        CloudForensics = 2,
        EncryptionDetection = 3,
        Checkm8Acquisition = 4,
        IncidentInvestigations = 5,
        RemoteAcquisition = 6,
        CrossCaseSearch = 7,
        EncryptionWDE = 8,
        EncryptionFile = 9,
        FileSystem = 10,
        SqliteViewer = 11,
        TeamEdition = 12,
        YaraAndSigmaRules = 13,
        DroneForensics = 14,
    }
}
