/*
 * Holds one carved evidence record as a flat set of private fields, each exposed through a get/set
 * property pair. Most properties store and return their field unchanged. The two timestamp setters
 * are the exception: they pass the value through DateParser.ClampToSqlDateTime before storing it.
 * No shown member depends on another having been called first, so properties can be set in any
 * order.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;

namespace ForensicCarver.KeyAbstractions.Data
{
    public sealed partial class DataAbstraction : ArtifactModelBase<DataAbstraction>, IDataAbstraction, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, ArtifactRecord, IAttachmentHolder
    {
        /// <summary>
        /// Sentinel case id; it is kept distinct from InvalidCaseId so callers can tell the two
        /// conditions apart by value.
        /// </summary>
        public const int NoCaseId = -1;

        public const int InvalidCaseId = -2;

        /// <summary>
        /// The text equals the name of the GeolocationDataId property, so it can be used as a
        /// string key that refers to that property.
        /// </summary>
        public const string GeolocationDataIdKey = "GeolocationDataId";

        /// <summary>
        /// A composite format string with two placeholders: for example, string.Format(PairFormat,
        /// 3, 7) produces "(3, 7)".
        /// </summary>
        public const string PairFormat = "({0}, {1})";

        #region Backing Fields
        /// <summary>
        /// Backs LocalTimeSafe, so values written through that property are stored only after
        /// clamping.
        /// </summary>
        private DateTime localTimestamp;
        /// <summary>
        /// This is a public field, not a property, and it backs UtcTimeSafe. Assigning it directly
        /// skips the clamp that the UtcTimeSafe setter applies.
        /// </summary>
        public DateTime SnapshotTime;

        private string messageText;
        private string interlocutorName;
        private string recordType;
        private string talkIdentifier;
        private string conversationIdentifier;
        private string senderIdentifier;
        private string messageParameterText;
        private string interlocutorUid;
        private string pageUrl;
        private string searchQueryText;
        /// <summary>
        /// Until it is assigned, this enum field holds the enum's zero value.
        /// </summary>
        private UrlCategory urlCategoryValue;
        private SearchEngineType searchEngineKind;
        private int geolocationRecordId;

        /// <summary>
        /// These are nullable types, so null (no value recorded) stays distinct from a real reading
        /// of 0.
        /// </summary>
        private double? latitudeValue;

        private double? latitudeValue2;

        private double? altitudeValue;

        private int? accuracyValue;

        private string lastModifiedValue;

        /// <summary>
        /// ExtraDetail01 through ExtraDetail77 are 77 numbered string fields. Like every string
        /// field here, each starts as null until assigned.
        /// </summary>
        private string ExtraDetail01;

        private string ExtraDetail02;

        private string ExtraDetail03;

        private string ExtraDetail04;

        private string ExtraDetail05;

        private string ExtraDetail06;

        private string ExtraDetail07;

        private string ExtraDetail08;

        private string ExtraDetail09;

        private string ExtraDetail10;

        private string ExtraDetail11;

        private string ExtraDetail12;

        private string ExtraDetail13;

        private string ExtraDetail14;

        private string ExtraDetail15;

        private string ExtraDetail16;

        private string ExtraDetail17;

        private string ExtraDetail18;

        private string ExtraDetail19;

        private string ExtraDetail20;

        private string ExtraDetail21;

        private string ExtraDetail22;

        private string ExtraDetail23;

        private string ExtraDetail24;

        private string ExtraDetail25;

        private string ExtraDetail26;

        private string ExtraDetail27;

        private string ExtraDetail28;

        private string ExtraDetail29;

        private string ExtraDetail30;

        private string ExtraDetail31;

        private string ExtraDetail32;

        private string ExtraDetail33;

        private string ExtraDetail34;

        private string ExtraDetail35;

        private string ExtraDetail36;

        private string ExtraDetail37;

        private string ExtraDetail38;

        private string ExtraDetail39;

        private string ExtraDetail40;

        private string ExtraDetail41;

        private string ExtraDetail42;

        private string ExtraDetail43;

        private string ExtraDetail44;

        private string ExtraDetail45;

        private string ExtraDetail46;

        private string ExtraDetail47;

        private string ExtraDetail48;

        private string ExtraDetail49;

        private string ExtraDetail50;

        private string ExtraDetail51;

        private string ExtraDetail52;

        private string ExtraDetail53;

        private string ExtraDetail54;

        private string ExtraDetail55;

        private string ExtraDetail56;

        private string ExtraDetail57;

        private string ExtraDetail58;

        private string ExtraDetail59;

        private string ExtraDetail60;

        private string ExtraDetail61;

        private string ExtraDetail62;

        private string ExtraDetail63;

        private string ExtraDetail64;

        private string ExtraDetail65;

        private string ExtraDetail66;

        private string ExtraDetail67;

        private string ExtraDetail68;

        private string ExtraDetail69;

        private string ExtraDetail70;

        private string ExtraDetail71;

        private string ExtraDetail72;

        private string ExtraDetail73;

        private string ExtraDetail74;

        private string ExtraDetail75;

        private string ExtraDetail76;

        private string ExtraDetail77;

        /// <summary>
        /// ExtraText01 through ExtraText22 are 22 numbered string fields. PayloadBytes and
        /// dataProfileType are declared in between them, so the numbering does not follow
        /// declaration position.
        /// </summary>
        private string ExtraText01;

        private string ExtraText02;

        private string ExtraText03;

        private string ExtraText04;

        private string ExtraText05;

        private string ExtraText06;

        private string ExtraText07;

        private string ExtraText08;

        private string ExtraText09;

        private string ExtraText10;

        private string ExtraText11;

        private string ExtraText12;

        private string ExtraText13;

        private byte[] PayloadBytes;

        private string ExtraText14;

        private string ExtraText15;

        private string ExtraText16;

        private string ExtraText17;

        private string ExtraText18;

        private DataProfileType dataProfileType;

        private string ExtraText19;

        private string ExtraText20;

        private string ExtraText21;

        private string ExtraText22;

        /// <summary>
        /// Offsets are long, so positions beyond the int range still fit.
        /// </summary>
        private long offset;

        private long endOffsetValue;

        /// <summary>
        /// The field stays null until a list is assigned, so readers must handle null as well as an
        /// empty list.
        /// </summary>
        private IList<int> nonEmptyColumns;

        /// <summary>
        /// The attribute applies to this field alone. Serializers that honor it leave the field
        /// out, so after a round trip through such a serializer it comes back as null.
        /// </summary>
        [NonSerialized]
        internal string transientToken;

        /// <summary>
        /// The setter stores whatever it is given with no checks, so the flag reflects only the
        /// last assignment.
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        /// <summary>
        /// Passes the value straight through to caseRecordId in both directions. The sentinel
        /// constants NoCaseId and InvalidCaseId are not applied or checked here.
        /// </summary>
        public long CaseDataId
        {
            get => caseRecordId;
            set => caseRecordId = value;
        }

        /// <summary>
        /// The setter passes the value through DateParser.ClampToSqlDateTime. The getter
        /// returns the stored result, so the value read back may differ from the value that was
        /// set.
        /// </summary>
        public DateTime LocalTimeSafe
        {
            get => localTimestamp;
            set => localTimestamp = DateParser.ClampToSqlDateTime(value);
        }

        /// <summary>
        /// Works like LocalTimeSafe, but the clamped value goes into the public SnapshotTime field.
        /// </summary>
        public DateTime UtcTimeSafe
        {
            get { return SnapshotTime; }
            set { SnapshotTime = DateParser.ClampToSqlDateTime(value); }
        }

        /// <summary>
        /// This property and the ones down to GeolocationDataId store and return their fields
        /// unchanged: no trimming, no null checks, and no validation, so null and empty strings
        /// come back exactly as they were set.
        /// </summary>
        public string Message
        {
            get { return messageText; }
            set { messageText = value; }
        }

        public string Interlocutor
        {
            get { return interlocutorName; }
            set { interlocutorName = value; }
        }

        public string Type
        {
            get { return recordType; }
            set { recordType = value; }
        }

        public string TalkId
        {
            get { return talkIdentifier; }
            set { talkIdentifier = value; }
        }

        public string ConversationId
        {
            get { return conversationIdentifier; }
            set { conversationIdentifier = value; }
        }

        public string SenderId
        {
            get { return senderIdentifier; }
            set { senderIdentifier = value; }
        }

        public string MessageParameters
        {
            get { return messageParameterText; }
            set { messageParameterText = value; }
        }

        public string InterlocutorUID
        {
            get { return interlocutorUid; }
            set { interlocutorUid = value; }
        }

        public string Url
        {
            get { return pageUrl; }
            set { pageUrl = value; }
        }

        public string SearchTerm
        {
            get { return searchQueryText; }
            set { searchQueryText = value; }
        }

        public UrlCategory UrlCategory
        {
            get { return urlCategoryValue; }
            set { urlCategoryValue = value; }
        }

        public SearchEngineType SearchEngineType
        {
            get { return searchEngineKind; }
            set { searchEngineKind = value; }
        }

        /// <summary>
        /// The setter accepts any int, including 0 and negative values. Its name matches the text
        /// of GeolocationDataIdKey.
        /// </summary>
        public int GeolocationDataId
        {
            get { return geolocationRecordId; }
            set { geolocationRecordId = value; }
        }
        #endregion

    }
}
