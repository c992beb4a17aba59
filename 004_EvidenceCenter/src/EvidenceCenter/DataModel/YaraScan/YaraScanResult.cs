/*
 * Holds one YARA rule match found in a file system entry and persists it to the "YaraScanResult"
 * table in the Main database group. Its columns are appended after the base class's file-system
 * columns, both when storing and when reading. The stored name list and value list are paired by
 * position, so the two must stay in the same order. The offset column name depends on the database
 * engine and is resolved through one shared helper for both directions.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvidenceCenter.DataModel.YaraScan
{
    public sealed class YaraScanResult : FileSystemEntryBasedItemBase<YaraScanResult>
    {
        public const string AddressColumn = "Address";
        public const string LengthColumn = "Length";
        public const string RuleMatchedConditionColumn = "RuleMatchedCondition";
        public const string YaraRuleNameColumn = "YaraRuleName";
        public const string RuleFilePathColumn = "RuleFilePath";
        public const string MatchingTimeUtcColumn = "MatchingTimeUtc";

        public YaraScanResult()
        {
        }

        /// <summary>
        /// Only this constructor stamps MatchingTimeUtc with the current UTC time; the
        /// parameterless one leaves it at DateTime's default until a reader fills it. The
        /// file-system properties from the base class stay unset here.
        /// </summary>
        public YaraScanResult(long addressField, long offsetField, int lengthField, string yaraRuleNameField, string ruleMatchedConditionField, string ruleFilePathField)
        {
            Address = addressField;
            Offset = offsetField;
            Length = lengthField;
            RuleName = yaraRuleNameField;
            RuleMatchedCondition = ruleMatchedConditionField;
            RuleFilePath = ruleFilePathField;
            MatchingTimeUtc = DateTime.UtcNow;
        }

        public long Address { get; set; }

        public long Offset { get; set; }

        public int Length { get; set; }

        public string RuleMatchedCondition { get; set; }

        public string RuleName { get; set; }

        public string RuleFilePath { get; set; }

        public DateTime MatchingTimeUtc { get; set; }

        public override string TableName
        {
            get { return "YaraScanResult"; }
        }

        public override DbGroup DbGroup
        {
            get { return DbGroup.Main; }
        }

        public override KeyAbstractionType KeyAbstractionType
        {
            get { return KeyAbstractionType.YaraScanResult; }
        }

        /// <summary>
        /// Names line up with GetSpecificValuesToStore by position: for example, the fifth appended
        /// name, YaraRuleName, pairs with the fifth appended value, RuleName. Reordering one list
        /// without the other would store values under the wrong columns.
        /// </summary>
        protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
        {
            return base.GetSpecificFieldsToStore(dbEngine).Concat(
                new string[]
                {
                    AddressColumn, GetOffsetColumnName(dbEngine), LengthColumn, RuleMatchedConditionColumn, YaraRuleNameColumn, RuleFilePathColumn, MatchingTimeUtcColumn
                });
        }

        protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
        {
            return base.GetSpecificValuesToStore(dbEngine).Concat(
                new object[] { Address, Offset, Length, RuleMatchedCondition, RuleName, RuleFilePath, MatchingTimeUtc });
        }

        protected override YaraScanResult InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Address = DataReaderExtensions2.GetLong(reader, AddressColumn);
            // Uses the same engine-specific name as storing, so reads and writes agree for each
            // DbEngine.
            Offset = DataReaderExtensions2.GetLong(reader, GetOffsetColumnName(dbEngine));
            Length = DataReaderExtensions2.GetInt(reader, LengthColumn);
            RuleMatchedCondition = DataReaderExtensions2.GetString(reader, RuleMatchedConditionColumn);
            RuleName = DataReaderExtensions2.GetString(reader, YaraRuleNameColumn);
            RuleFilePath = DataReaderExtensions2.GetString(reader, RuleFilePathColumn);
            // Like the base class's file-system times, this value is read with the UTC-specific
            // reader.
            MatchingTimeUtc = DataReaderExtensions2.GetDateTimeUtc(reader, MatchingTimeUtcColumn);

            // The base call then reads the file-system columns and returns the object.
            return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
        }

        /// <summary>
        /// Public and static so code outside an instance can refer to the offset column for a given
        /// engine.
        /// </summary>
        public static string GetOffsetColumnName(DbEngine dbEngine)
        {
            return ColumnNames.OffsetColumnName(dbEngine);
        }
    }
}
