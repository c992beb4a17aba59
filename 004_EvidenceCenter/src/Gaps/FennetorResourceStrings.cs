namespace EvidenceCenter.Base
{
    /// <summary>
    /// Resource-string accessors of the disk analysis summary. The resource texts do not ship
    /// with the code, so every accessor reads as empty (nothing is decoded or made up here).
    /// </summary>
    public static class FennetorResourceStrings
    {
        public static string LCDiskAnalysis_IORMediaPathDeleted => string.Empty;
        public static string LCDiskAnalysis_IORMediaPathDiskType => string.Empty;
        public static string LCDiskAnalysis_IORMediaPathElement => string.Empty;
        public static string LCDiskAnalysis_IORMediaPathElementDelimiter => string.Empty;
        public static string LCDiskAnalysis_IORMediaPathIsChangedElement => string.Empty;
        public static string LCDiskAnalysis_IORMediaPathNEnabled => string.Empty;
        public static string LCDiskAnalysis_IORMediaPathRAMProcessDetectionIsChanged => string.Empty;
        public static string LCDiskAnalysis_IORMediaPathUnallocatedCarvingRequestedIdIsDeleted => string.Empty;
        public static string LCEntireDataSource_IORFalse => string.Empty;
        public static string LCEntireDataSource_IORTrue => string.Empty;
    }
}
