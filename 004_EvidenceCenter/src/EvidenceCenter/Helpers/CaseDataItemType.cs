namespace EvidenceCenter.Helpers
{
    /// <summary>The kind of a file saved into the case folder; its name is the profile subfolder it goes to.</summary>
    public enum CaseDataItemType
    {
        Data,
        Embedded,
        Avatar
    }
}
