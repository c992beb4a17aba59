/*
 * Supplies thirteen display strings for an SQLite viewer as static get-only properties, each
 * resolved through LocalizationHelper.GetLocalizedStringResource on every read. Every key starts
 * with "Forms_Controls_FileStructureViewers_SQLiteViewer_". Nothing is cached in the class, so
 * each access repeats the lookup.
 */
namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    /// <summary>
    /// SQLiteViewer.
    /// </summary>
    public static class SQLiteViewer
    {
        /// <summary>
        /// ColumnHeader_ColumnName
        /// </summary>
        public static string ColumnHeaderColumnName
        {
             get
             {
              // The property name drops the underscore between ColumnHeader and ColumnName, but
              // the key keeps it ("..._ColumnHeader_ColumnName"). The literal, not the C# name,
              // selects the resource.
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_ColumnHeader_ColumnName");
             }
        }

        /// <summary>
        /// ColumnHeader_DefaultValue
        /// </summary>
        public static string ColumnHeaderDefaultValue
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_ColumnHeader_DefaultValue");
             }
        }

        /// <summary>
        /// ColumnHeader_NotNull
        /// </summary>
        public static string ColumnHeaderNotNull
        {
             get
             {
              // Like the other column-header entries, this key puts "ColumnHeader_" after the
              // shared prefix. RecordType, RowId and the entries below it leave that segment out.
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_ColumnHeader_NotNull");
             }
        }

        /// <summary>
        /// ColumnHeader_Unallocated
        /// </summary>
        public static string ColumnHeaderUnallocated
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_ColumnHeader_Unallocated");
             }
        }

        /// <summary>
        /// RecordType
        /// </summary>
        public static string RecordType
        {
             get
             {
              // RecordType has no ColumnHeader segment, so its key is just the shared prefix plus
              // "RecordType".
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_RecordType");
             }
        }

        /// <summary>
        /// ColumnHeader_PrimaryKey
        /// </summary>
        public static string ColumnHeaderPrimaryKey
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_ColumnHeader_PrimaryKey");
             }
        }

        /// <summary>
        /// RowId
        /// </summary>
        public static string RowId
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_RowId");
             }
        }

        /// <summary>
        /// PageSize
        /// </summary>
        public static string PageSize
        {
             get
             {
              // PageSize, NumberOfPages, NumberOfFreelistPages, JournalType, Encoding and Tables
              // map one-to-one: the key is the shared prefix plus the exact property name, with
              // the same letter case.
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_PageSize");
             }
        }

        /// <summary>
        /// NumberOfPages
        /// </summary>
        public static string NumberOfPages
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_NumberOfPages");
             }
        }

        /// <summary>
        /// NumberOfFreelistPages
        /// </summary>
        public static string NumberOfFreelistPages
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_NumberOfFreelistPages");
             }
        }

        /// <summary>
        /// JournalType
        /// </summary>
        public static string JournalType
        {
             get
             {
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_JournalType");
             }
        }

        /// <summary>
        /// Encoding
        /// </summary>
        public static string Encoding
        {
             get
             {
              // This property is a string named Encoding. Inside this class a bare reference to
              // Encoding finds this member first, so System.Text.Encoding would need to be written
              // out in full here.
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_Encoding");
             }
        }

        /// <summary>
        /// Tables
        /// </summary>
        public static string Tables
        {
             get
             {
              // Tables is the last entry. As with the rest, the getter has no fallback or check,
              // so whatever the helper returns for this key goes straight to the caller.
              return LocalizationHelper.GetLocalizedStringResource("Forms_Controls_FileStructureViewers_SQLiteViewer_Tables");
             }
        }


    }
}
