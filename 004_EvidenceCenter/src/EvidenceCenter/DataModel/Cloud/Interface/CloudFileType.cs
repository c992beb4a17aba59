namespace EvidenceCenter.DataModel.Cloud.Interface
{
    public enum CloudFileType
    {
        Archive,
        Audio,
        Backup,
        CloudFile,
        Contact,
        Directory,
        Document,
        Executable,
        File,
        Google,
        GoogleDocs,
        GoogleDrive,
        Image,
        Music,
        Photo,
        Service,
        Spreadsheet,
        User,
        Video
    }
}
