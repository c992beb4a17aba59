namespace EvidenceCenter.Helpers
{
    public static class ProfileDataTypeResolver
    {
        /// <summary>
        /// The catalogue id of the profile's data type, as the profile row stores it (0 when the
        /// profile was stored without one, which names no data type).
        /// </summary>
        public static int GetDataTypeInfoId(Fennetor.Core.DataModel.Profile.IProfile profile)
        {
            return profile.DataTypeInfoId;
        }
    }
}
