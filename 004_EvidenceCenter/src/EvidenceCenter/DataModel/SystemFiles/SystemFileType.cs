namespace EvidenceCenter.DataModel.SystemFiles
{
    public enum SystemFileType
    {
        ActivitiesCache,
        AutorunApp,
        JumpList,
        Link,
        LinkFile,
        LnkFile,
        Notifications,
        PrefetchFile,
        RemoteConnections,
        SuperfetchFile,
        UrlFile
    }
}
