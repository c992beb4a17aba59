using System.Linq;
using EvidenceCenter.Base;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// What the UI shows for the data types of the profile catalogue (RecordQueries): a type's icon
    /// is the icon of its history category, its full name is its title.
    /// </summary>
    public static class ProfileDataTypes
    {
        /// <summary>
        /// A catalogue id that names no data type gives empty texts.
        /// </summary>
        public static ProfileDataTypeInfo GetById(int dataTypeInfoId)
        {
            return Create(RecordQueries.GetRecord(dataTypeInfoId));
        }

        /// <summary>
        /// The first catalogue entry of that profile type; none gives empty texts.
        /// </summary>
        public static ProfileDataTypeInfo Get(DataProfileType dataProfileType)
        {
            return Create(RecordQueries.GetAllRecords().FirstOrDefault(record => record.DataProfileType == dataProfileType));
        }

        private static ProfileDataTypeInfo Create(DataTypeInfo record)
        {
            if (record == null)
            {
                return new ProfileDataTypeInfo(string.Empty, string.Empty);
            }

            return new ProfileDataTypeInfo(IcoHelper.GetIconName(record.HistoryType), record.Title);
        }
    }
}
