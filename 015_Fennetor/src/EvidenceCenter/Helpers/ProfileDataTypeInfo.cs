namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// What the UI shows for one profile data type: its icon name and its full type name.
    /// </summary>
    public sealed class ProfileDataTypeInfo
    {
        public ProfileDataTypeInfo(string iconName, string fullTypeName)
        {
            IconName = iconName;
            FullTypeName = fullTypeName;
        }

        public string IconName { get; }

        public string FullTypeName { get; }
    }
}
