/*
 * Holds the database accessors and the per-item storage of the partial class ItemBase, which
 * derives from ArtifactModelBase<ItemBase> and implements several item and key interfaces. The
 * static accessors keep no state of their own and walk AppServices again on each read, so they
 * always reflect whatever session and engine AppServices hands back at that moment. Per-item data
 * lives only in instance fields, most of them a private name constant placed right before a
 * string, bool?, DateTime? or long backing field, and every field starts at its language default
 * until assigned. RegistryArtifactId and Offset are plain pass-through properties over two of
 * these fields, with no checks or side effects.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.Registry
{
    public partial class ItemBase : ArtifactModelBase<ItemBase>,
        IItemBase,
        IProfileItemKeyAbstraction,
        IOrderedItem,
        IArtifactRecord2,
        IRebuildable,
        IKeyAbstraction,
        IDescribedItem
    {
        #region Database

        /// <summary>
        /// As an expression-bodied static property, this calls AppServices.GetPrimaryFilter() on
        /// every read and caches nothing, so two reads can yield different sessions if AppServices
        /// starts returning a different one between them. The value is shared by all instances and
        /// says nothing about any one item.
        /// </summary>
        private static IDatabaseSession MainDbInstance => AppServices.GetPrimaryFilter();

        /// <summary>
        /// Each read goes through MainDbInstance, costing one GetPrimaryFilter() call plus the
        /// ModelHelper lookup. If GetPrimaryFilter() returns null, reading this property throws
        /// NullReferenceException instead of yielding null, so callers hold the result in a local
        /// when they need it more than once.
        /// </summary>
        private static SqlRepository ModelHelper => MainDbInstance.ModelHelper;

        /// <summary>
        /// The case engine is resolved through AppServices.Services on every read. It is static,
        /// so it is shared by all instances and does not belong to any single item.
        /// </summary>
        private static DbEngine CurrentCaseDbEngine => AppServices.Services.Engine;

        #endregion Database

        #region Fields

        /// <summary>
        /// These three names are private, so only ItemBase, across all its partial parts, can refer
        /// to them.
        /// </summary>
        private const string KeyPathKey = "KeyPath";
        private const string ArtifactTypeKey = "ArtifactType";
        private const string MetaPropertiesKey = "MetaProperties";
        /// <summary>
        /// Public const strings are copied into every assembly that references them when that
        /// assembly compiles, so changing either literal needs a rebuild of those assemblies as
        /// well as this one.
        /// </summary>
        public const string LastWriteTimeKey = "LastWriteTime";
        public const string RegistryArtifactIdKey = "RegistryArtifactId";

        /// <summary>
        /// Backing store for RegistryArtifactId; as an int it starts at 0 until assigned.
        /// </summary>
        private int registryArtifactIdValue;

        /// <summary>
        /// Registry item's absolute offset in the raw data.
        /// </summary>
        private long offsetValue;

        /// <summary>
        /// A long, so lengths above int.MaxValue fit; it starts at 0, and nothing here relates it
        /// to offsetValue or checks it against a bound.
        /// </summary>
        private long length;

        /// <summary>
        /// Null until assigned, like every string field in this class.
        /// </summary>
        private string artifactPath;

        /// <summary>
        /// Unlike the nullable TimeValue fields, which start at null, this non-nullable DateTime
        /// starts at default(DateTime), so reading the field alone cannot tell an unassigned time
        /// from one explicitly set to that default.
        /// </summary>
        private DateTime lastWriteTime;

        /// <summary>
        /// Held through the IRegistryKey interface, so any implementation can be stored here; null
        /// until assigned.
        /// </summary>
        private IRegistryKey keyInfo;

        #region Field names

        /// <summary>
        /// The DataItemNKey constants run from 1 to 167, each followed by exactly one string field.
        /// Every literal equals its constant's identifier, so renaming an identifier leaves the
        /// stored name alone while editing a literal changes it.
        /// </summary>
        private const string DataItem1Key = "DataItem1";

        private string dataItem1Value;

        private const string DataItem2Key = "DataItem2";

        private string dataItem2Value;

        private const string DataItem3Key = "DataItem3";

        /// <summary>
        /// The field after DataItem3Key is named category, not dataItem3Value. Several more keys
        /// below are followed by fields with other names, so find a key's field by its position
        /// right after the key, not by matching numbers in the names.
        /// </summary>
        private string category;

        private const string DataItem4Key = "DataItem4";

        private string dataItem4Value;

        private const string DataItem5Key = "DataItem5";

        private string dataItem5Value;

        private const string DataItem6Key = "DataItem6";

        private string dataItem6Value;

        private const string DataItem7Key = "DataItem7";

        private string dataItem7Value;

        private const string DataItem8Key = "DataItem8";

        /// <summary>
        /// Declared as a string, so any date it carries is held as text; nothing in this file
        /// parses or validates it.
        /// </summary>
        private string created;

        private const string DataItem9Key = "DataItem9";

        private string dataItem9Value;

        private const string DataItem10Key = "DataItem10";

        private string dataItem10Value;
        private const string DataItem11Key = "DataItem11";

        private string dataItem11Value;
        private const string DataItem12Key = "DataItem12";

        private string dataItem12Value;
        private const string DataItem13Key = "DataItem13";

        private string dataItem13Value;
        private const string DataItem14Key = "DataItem14";

        private string dataItem14Value;
        private const string DataItem15Key = "DataItem15";

        private string dataItem15Value;
        private const string DataItem16Key = "DataItem16";

        private string dataItem16Value;
        private const string DataItem17Key = "DataItem17";

        private string dataItem17Value;
        private const string DataItem18Key = "DataItem18";

        private string dataItem18Value;
        private const string DataItem19Key = "DataItem19";

        private string dataItem19Value;
        private const string DataItem20Key = "DataItem20";

        private string dataItem20Value;
        private const string DataItem21Key = "DataItem21";

        private string dataItem21Value;
        private const string DataItem22Key = "DataItem22";

        private string dataItem22Value;
        private const string DataItem23Key = "DataItem23";

        private string dataItem23Value;
        private const string DataItem24Key = "DataItem24";

        private string dataItem24Value;
        private const string DataItem25Key = "DataItem25";

        /// <summary>
        /// code belongs to DataItem25Key; code2 (DataItem113Key) and codeValue (DataItem167Key)
        /// further down are separate fields.
        /// </summary>
        private string code;
        private const string DataItem26Key = "DataItem26";

        private string dataItem26Value;
        private const string DataItem27Key = "DataItem27";

        private string dataItem27Value;
        private const string DataItem28Key = "DataItem28";

        private string dataItem28Value;
        private const string DataItem29Key = "DataItem29";

        private string dataItem29Value;
        private const string DataItem30Key = "DataItem30";

        private string dataItem30Value;
        private const string DataItem31Key = "DataItem31";

        private string dataItem31Value;
        private const string DataItem32Key = "DataItem32";

        private string dataItem32Value;
        private const string DataItem33Key = "DataItem33";

        private string dataItem33Value;
        private const string DataItem34Key = "DataItem34";

        private string dataItem34Value;
        private const string DataItem35Key = "DataItem35";

        private string dataItem35Value;
        private const string DataItem36Key = "DataItem36";

        private string dataItem36Value;
        private const string DataItem37Key = "DataItem37";

        private string dataItem37Value;
        private const string DataItem38Key = "DataItem38";

        private string dataItem38Value;
        private const string DataItem39Key = "DataItem39";

        private string dataItem39Value;
        private const string DataItem40Key = "DataItem40";

        private string dataItem40Value;
        private const string DataItem41Key = "DataItem41";

        private string dataItem41Value;
        private const string DataItem42Key = "DataItem42";

        private string dataItem42Value;
        private const string DataItem43Key = "DataItem43";

        private string dataItem43Value;
        private const string DataItem44Key = "DataItem44";

        private string dataItem44Value;
        private const string DataItem45Key = "DataItem45";

        private string dataItem45Value;
        private const string DataItem46Key = "DataItem46";

        private string dataItem46Value;
        private const string DataItem47Key = "DataItem47";

        private string dataItem47Value;
        private const string DataItem48Key = "DataItem48";

        private string dataItem48Value;
        private const string DataItem49Key = "DataItem49";

        private string dataItem49Value;
        private const string DataItem50Key = "DataItem50";

        private string dataItem50Value;
        private const string DataItem51Key = "DataItem51";

        private string dataItem51Value;
        private const string DataItem52Key = "DataItem52";

        private string dataItem52Value;
        private const string DataItem53Key = "DataItem53";

        private string dataItem53Value;
        private const string DataItem54Key = "DataItem54";

        private string dataItem54Value;
        private const string DataItem55Key = "DataItem55";

        private string dataItem55Value;
        private const string DataItem56Key = "DataItem56";

        private string dataItem56Value;
        private const string DataItem57Key = "DataItem57";

        private string dataItem57Value;
        private const string DataItem58Key = "DataItem58";

        private string dataItem58Value;
        private const string DataItem59Key = "DataItem59";

        private string dataItem59Value;
        private const string DataItem60Key = "DataItem60";

        private string dataItem60Value;
        private const string DataItem61Key = "DataItem61";

        private string dataItem61Value;
        private const string DataItem62Key = "DataItem62";

        private string dataItem62Value;
        private const string DataItem63Key = "DataItem63";

        private string dataItem63Value;
        private const string DataItem64Key = "DataItem64";

        private string dataItem64Value;
        private const string DataItem65Key = "DataItem65";

        private string dataItem65Value;
        private const string DataItem66Key = "DataItem66";

        private string dataItem66Value;
        private const string DataItem67Key = "DataItem67";

        private string dataItem67Value;
        private const string DataItem68Key = "DataItem68";

        private string dataItem68Value;
        private const string DataItem69Key = "DataItem69";

        private string dataItem69Value;
        private const string DataItem70Key = "DataItem70";

        private string dataItem70Value;
        private const string DataItem71Key = "DataItem71";

        private string dataItem71Value;
        private const string DataItem72Key = "DataItem72";

        private string dataItem72Value;
        private const string DataItem73Key = "DataItem73";

        private string dataItem73Value;
        private const string DataItem74Key = "DataItem74";

        private string dataItem74Value;
        private const string DataItem75Key = "DataItem75";

        private string dataItem75Value;
        private const string DataItem76Key = "DataItem76";

        /// <summary>
        /// attributeText01 to attributeText25 follow DataItem76Key to DataItem100Key, with the
        /// field number 75 lower than the key number. For example, attributeText10 follows
        /// DataItem85Key, since 10 + 75 = 85.
        /// </summary>
        private string attributeText01;
        private const string DataItem77Key = "DataItem77";

        private string attributeText02;
        private const string DataItem78Key = "DataItem78";

        private string attributeText03;
        private const string DataItem79Key = "DataItem79";

        private string attributeText04;
        private const string DataItem80Key = "DataItem80";

        private string attributeText05;
        private const string DataItem81Key = "DataItem81";

        private string attributeText06;
        private const string DataItem82Key = "DataItem82";

        private string attributeText07;
        private const string DataItem83Key = "DataItem83";

        private string attributeText08;
        private const string DataItem84Key = "DataItem84";

        private string attributeText09;
        private const string DataItem85Key = "DataItem85";

        private string attributeText10;
        private const string DataItem86Key = "DataItem86";

        private string attributeText11;
        private const string DataItem87Key = "DataItem87";

        private string attributeText12;
        private const string DataItem88Key = "DataItem88";

        private string attributeText13;
        private const string DataItem89Key = "DataItem89";

        private string attributeText14;
        private const string DataItem90Key = "DataItem90";

        private string attributeText15;
        private const string DataItem91Key = "DataItem91";

        private string attributeText16;
        private const string DataItem92Key = "DataItem92";

        private string attributeText17;
        private const string DataItem93Key = "DataItem93";

        private string attributeText18;
        private const string DataItem94Key = "DataItem94";

        private string attributeText19;
        private const string DataItem95Key = "DataItem95";

        private string attributeText20;
        private const string DataItem96Key = "DataItem96";

        private string attributeText21;
        private const string DataItem97Key = "DataItem97";

        private string attributeText22;
        private const string DataItem98Key = "DataItem98";

        private string attributeText23;
        private const string DataItem99Key = "DataItem99";

        private string attributeText24;
        private const string DataItem100Key = "DataItem100";

        private string attributeText25;
        private const string DataItem101Key = "DataItem101";

        /// <summary>
        /// From DataItem101Key the dataItemNValue names again match their key numbers, apart from
        /// the differently named fields noted below.
        /// </summary>
        private string dataItem101Value;
        private const string DataItem102Key = "DataItem102";

        private string dataItem102Value;
        private const string DataItem103Key = "DataItem103";

        private string dataItem103Value;
        private const string DataItem104Key = "DataItem104";

        private string dataItem104Value;
        private const string DataItem105Key = "DataItem105";

        private string dataItem105Value;
        private const string DataItem106Key = "DataItem106";

        /// <summary>
        /// category2 belongs to DataItem106Key; it is a separate field from category
        /// (DataItem3Key), categoryValue2 (DataItem134Key) and categoryValue (DataItem153Key), so
        /// these four must not be merged.
        /// </summary>
        private string category2;
        private const string DataItem107Key = "DataItem107";

        private string dataItem107Value;
        private const string DataItem108Key = "DataItem108";

        private string dataItem108Value;
        private const string DataItem109Key = "DataItem109";

        private string dataItem109Value;
        private const string DataItem110Key = "DataItem110";

        private string dataItem110Value;
        private const string DataItem111Key = "DataItem111";

        private string dataItem111Value;
        private const string DataItem112Key = "DataItem112";

        private string dataItem112Value;
        private const string DataItem113Key = "DataItem113";

        private string code2;
        private const string DataItem114Key = "DataItem114";

        private string dataItem114Value;
        private const string DataItem115Key = "DataItem115";

        /// <summary>
        /// createdBy and createdOn, after DataItem115Key and DataItem116Key, are plain strings like
        /// created, not DateTime values.
        /// </summary>
        private string createdBy;
        private const string DataItem116Key = "DataItem116";

        private string createdOn;
        private const string DataItem117Key = "DataItem117";

        private string dataItem117Value;
        private const string DataItem118Key = "DataItem118";

        private string dataItem118Value;
        private const string DataItem119Key = "DataItem119";

        private string dataItem119Value;
        private const string DataItem120Key = "DataItem120";

        private string dataItem120Value;
        private const string DataItem121Key = "DataItem121";

        private string dataItem121Value;
        private const string DataItem122Key = "DataItem122";

        private string dataItem122Value;
        private const string DataItem123Key = "DataItem123";

        private string dataItem123Value;
        private const string DataItem124Key = "DataItem124";

        /// <summary>
        /// comment belongs to DataItem124Key; commentValue (DataItem144Key) and commentValue2
        /// (DataItem164Key) are separate fields.
        /// </summary>
        private string comment;
        private const string DataItem125Key = "DataItem125";

        private string dataItem125Value;
        private const string DataItem126Key = "DataItem126";

        private string dataItem126Value;
        private const string DataItem127Key = "DataItem127";

        private string authorValue;
        private const string DataItem128Key = "DataItem128";

        private string dataItem128Value;
        private const string DataItem129Key = "DataItem129";

        private string dataItem129Value;
        private const string DataItem130Key = "DataItem130";

        private string dataItem130Value;
        private const string DataItem131Key = "DataItem131";

        private string dataItem131Value;
        private const string DataItem132Key = "DataItem132";

        private string dataItem132Value;
        private const string DataItem133Key = "DataItem133";

        /// <summary>
        /// DateDefaults is an instance string field despite its capitalised name, and it is null
        /// until assigned like its neighbours.
        /// </summary>
        private string DateDefaults;
        private const string DataItem134Key = "DataItem134";

        private string categoryValue2;
        private const string DataItem135Key = "DataItem135";

        private string dataItem135Value;
        private const string DataItem136Key = "DataItem136";

        private string dataItem136Value;
        private const string DataItem137Key = "DataItem137";

        private string dataItem137Value;
        private const string DataItem138Key = "DataItem138";

        private string contentValue;
        private const string DataItem139Key = "DataItem139";

        private string dataItem139Value;
        private const string DataItem140Key = "DataItem140";

        private string dataItem140Value;
        private const string DataItem141Key = "DataItem141";

        private string dataItem141Value;
        private const string DataItem142Key = "DataItem142";

        private string dataItem142Value;
        private const string DataItem143Key = "DataItem143";

        private string dataItem143Value;
        private const string DataItem144Key = "DataItem144";

        private string commentValue;
        private const string DataItem145Key = "DataItem145";

        private string dataItem145Value;
        private const string DataItem146Key = "DataItem146";

        private string dataItem146Value;
        private const string DataItem147Key = "DataItem147";

        private string dataItem147Value;
        private const string DataItem148Key = "DataItem148";

        private string colorValue;
        private const string DataItem149Key = "DataItem149";

        /// <summary>
        /// A plain string field for DataItem149Key; no caching logic is attached to it in this
        /// file.
        /// </summary>
        private string cachedDetail;
        private const string DataItem150Key = "DataItem150";

        private string dataItem150Value;
        private const string DataItem151Key = "DataItem151";

        private string dataItem151Value;
        private const string DataItem152Key = "DataItem152";

        private string dataItem152Value;
        private const string DataItem153Key = "DataItem153";

        private string categoryValue;
        private const string DataItem154Key = "DataItem154";

        private string dataItem154Value;
        private const string DataItem155Key = "DataItem155";

        private string dataItem155Value;
        private const string DataItem156Key = "DataItem156";

        private string dataItem156Value;
        private const string DataItem157Key = "DataItem157";

        private string dataItem157Value;
        private const string DataItem158Key = "DataItem158";

        private string dataItem158Value;
        private const string DataItem159Key = "DataItem159";

        private string dataItem159Value;
        private const string DataItem160Key = "DataItem160";

        private string dataItem160Value;
        private const string DataItem161Key = "DataItem161";

        private string dataItem161Value;
        private const string DataItem162Key = "DataItem162";

        private string dataItem162Value;
        private const string DataItem163Key = "DataItem163";

        private string dataItem163Value;
        private const string DataItem164Key = "DataItem164";

        private string commentValue2;
        private const string DataItem165Key = "DataItem165";

        private string dataItem165Value;
        private const string DataItem166Key = "DataItem166";

        private string dataItem166Value;
        private const string DataItem167Key = "DataItem167";

        /// <summary>
        /// codeValue, after DataItem167Key, closes the run of string items.
        /// </summary>
        private string codeValue;

        /// <summary>
        /// BoolItem1Key to BoolItem14Key each precede a bool? field that starts at null, so each
        /// holds three states: unset, false and true. Code reading them must handle null before
        /// treating a value as false.
        /// </summary>
        private const string BoolItem1Key = "BoolItem1";

        private bool? boolItem1Value;

        private const string BoolItem2Key = "BoolItem2";

        private bool? boolItem2Value;

        private const string BoolItem3Key = "BoolItem3";

        private bool? boolItem3Value;

        private const string BoolItem4Key = "BoolItem4";

        private bool? boolItem4Value;

        private const string BoolItem5Key = "BoolItem5";

        private bool? boolItem5Value;

        private const string BoolItem6Key = "BoolItem6";

        private bool? boolItem6Value;

        private const string BoolItem7Key = "BoolItem7";

        private bool? boolItem7Value;

        private const string BoolItem8Key = "BoolItem8";

        private bool? boolItem8Value;

        private const string BoolItem9Key = "BoolItem9";

        private bool? boolItem9Value;

        private const string BoolItem10Key = "BoolItem10";

        private bool? boolItem10Value;

        private const string BoolItem11Key = "BoolItem11";

        private bool? boolItem11Value;

        private const string BoolItem12Key = "BoolItem12";

        private bool? boolItem12Value;

        private const string BoolItem13Key = "BoolItem13";

        private bool? boolItem13Value;

        private const string BoolItem14Key = "BoolItem14";

        private bool? boolItem14Value;

        /// <summary>
        /// TimeValue1Key to TimeValue25Key each precede a DateTime? that starts at null. The names
        /// follow the timeValueNValue pattern except at 10 (recordedTime), at 13 (firstSeenTime)
        /// and from 16 on.
        /// </summary>
        private const string TimeValue1Key = "TimeValue1";

        private DateTime? timeValue1Value;

        private const string TimeValue2Key = "TimeValue2";

        private DateTime? timeValue2Value;

        private const string TimeValue3Key = "TimeValue3";

        private DateTime? timeValue3Value;

        private const string TimeValue4Key = "TimeValue4";

        private DateTime? timeValue4Value;

        private const string TimeValue5Key = "TimeValue5";

        private DateTime? timeValue5Value;

        private const string TimeValue6Key = "TimeValue6";

        private DateTime? timeValue6Value;

        private const string TimeValue7Key = "TimeValue7";

        private DateTime? timeValue7Value;

        private const string TimeValue8Key = "TimeValue8";

        private DateTime? timeValue8Value;

        private const string TimeValue9Key = "TimeValue9";

        private DateTime? timeValue9Value;

        private const string TimeValue10Key = "TimeValue10";

        /// <summary>
        /// recordedTime belongs to TimeValue10Key, so it sits between timeValue9Value and
        /// timeValue11Value in numbering.
        /// </summary>
        private DateTime? recordedTime;

        private const string TimeValue11Key = "TimeValue11";

        private DateTime? timeValue11Value;

        private const string TimeValue12Key = "TimeValue12";

        private DateTime? timeValue12Value;

        private const string TimeValue13Key = "TimeValue13";

        /// <summary>
        /// firstSeenTime belongs to TimeValue13Key.
        /// </summary>
        private DateTime? firstSeenTime;

        private const string TimeValue14Key = "TimeValue14";

        private DateTime? timeValue14Value;

        private const string TimeValue15Key = "TimeValue15";

        private DateTime? timeValue15Value;

        private const string TimeValue16Key = "TimeValue16";

        /// <summary>
        /// From TimeValue16Key on, fields are named dateTimeValueN, with N matching the key number.
        /// </summary>
        private DateTime? dateTimeValue16;

        private const string TimeValue17Key = "TimeValue17";

        private DateTime? dateTimeValue17;

        private const string TimeValue18Key = "TimeValue18";

        private DateTime? dateTimeValue18;

        private const string TimeValue19Key = "TimeValue19";

        private DateTime? dateTimeValue19;

        private const string TimeValue20Key = "TimeValue20";

        private DateTime? dateTimeValue20;

        private const string TimeValue21Key = "TimeValue21";

        private DateTime? dateTimeValue21;

        private const string TimeValue22Key = "TimeValue22";

        private DateTime? dateTimeValue22;

        private const string TimeValue23Key = "TimeValue23";

        private DateTime? dateTimeValue23;

        private const string TimeValue24Key = "TimeValue24";

        private DateTime? dateTimeValue24;

        private const string TimeValue25Key = "TimeValue25";

        private DateTime? dateTimeValue25;

        /// <summary>
        /// LongValue1Key to LongValue7Key each precede a non-nullable long that starts at 0. Unlike
        /// the bool? and DateTime? fields, these cannot tell an unset value from a stored zero.
        /// </summary>
        private const string LongValue1Key = "LongValue1";

        private long longValue1;

        private const string LongValue2Key = "LongValue2";

        private long longValue2;

        private const string LongValue3Key = "LongValue3";

        private long longValue3;

        private const string LongValue4Key = "LongValue4";

        private long longValue4;

        private const string LongValue5Key = "LongValue5";

        private long longValue5;

        private const string LongValue6Key = "LongValue6";

        private long longValue6;

        private const string LongValue7Key = "LongValue7";

        private long longValue7;

        #endregion Field names

        /// <summary>
        /// NonSerialized tells formatters that honour SerializableAttribute to skip this field, so
        /// after such a round trip it is left at its default of null. Being internal, it can be
        /// read and written anywhere in the same assembly, not only inside ItemBase.
        /// </summary>
        [NonSerialized]
        internal string ScratchNote;
        #endregion Fields

        /// <summary>
        /// Reads and writes registryArtifactIdValue directly, so any int, including 0 or a negative
        /// number, is stored unchanged, and setting it raises no notification and touches no other
        /// field.
        /// </summary>
        public int RegistryArtifactId
        {
            get => registryArtifactIdValue;
            set => registryArtifactIdValue = value;
        }

        /// <summary>
        /// Passes straight through to offsetValue with no range check, so a negative offset is
        /// stored as given. The getter returns 0 for an item whose offset was never assigned.
        /// </summary>
        public long Offset
        {
            get => offsetValue;
            set => offsetValue = value;
        }
    }
}
