/*
 * Holds a fixed catalog of document format codes as string constants, groups them into an ordered
 * list of every recognized code, and maps the legacy codes to application names. LegacyFormatCodes
 * feeds AllFormatCodes during static initialization, while FormatDescriptions backs
 * GetDescription, which falls back to echoing the code when no name is registered. Nothing here
 * changes after type initialization.
 */
using System.Collections.Generic;
using System.Linq;

public static class FileFormatCatalog
{
    /// <summary>
    /// Static initializers run in textual order, so this array must stay above AllFormatCodes,
    /// which concatenates it; moved below, it would still be null at that point and Concat would
    /// throw. The constants it reads are compile-time values, so their later position is harmless.
    /// </summary>
    public static readonly string[] LegacyFormatCodes = new string[]
    {
        ObdCode, DxCode, Dx2Code, EnsCode, FftCode, FlwCode, JttCode, JtdCode, JbwCode,
        JwCode, QwCode, Lotus123Code, Ws5Code, WsdCode, ChpCode,
        LwpCode, MifCode, MppCode, ModCode, MswCode,
        Mwp2Code, MvpfCode, WpCode, LtrCode, IwaCode,
        PfsCode, PlCode, Wq2Code, Wb2Code,
        Wb3Code, QpwCode, CalCode, Shw3Code, SmsCode,
        SdwCode, TextCode, TwCode, VcfCode, VsdCode, Vw4Code,
        Wk2Code, Wk3Code, WksCode, OrgCode, WordPerfectCode, WplCode, WpwCode, WsCode, XyWriteCode, SsCode, FolCode
    };

    /// <summary>
    /// Produces one list: the 19 modern codes in the order written, followed by the legacy array in
    /// its own order. Case is mixed, since LogExtension and TextExtension are lowercase while the
    /// rest are uppercase, so an exact-case comparison against this list must match that casing.
    /// </summary>
    public static IReadOnlyList<string> AllFormatCodes = new List<string>()
    {
        RtfCode, DocCode, DocxCode, OdpCode, OdsCode, OdtCode, PdfCode, PptCode, PptxCode, XlsCode, XlsxCode, KeyCode, KeynoteCode, NumbersCode, PagesCode, LogExtension, TextExtension, SamCode, HwpCode,
    }.Concat(LegacyFormatCodes)
    .ToList();

    /// <summary>
    /// The codes below are plain uppercase tokens. OleCode, ZipCode, OoxmlCode and OdfCode are not
    /// part of AllFormatCodes, so code that checks membership there will not accept them.
    /// </summary>
    public const string RtfCode = "RTF";
    public const string PdfCode = "PDF";
    public const string OleCode = "OLE";
    public const string DocCode = "DOC";
    public const string PptCode = "PPT";
    public const string XlsCode = "XLS";
    public const string ZipCode = "ZIP";
    public const string OoxmlCode = "OOXML";
    public const string PptxCode = "PPTX";
    public const string XlsxCode = "XLSX";
    public const string DocxCode = "DOCX";
    public const string OdfCode = "ODF";
    public const string OdpCode = "ODP";
    public const string OdsCode = "ODS";
    public const string OdtCode = "ODT";
    public const string KeyCode = "KEY";
    public const string KeynoteCode = "KEYNOTE";
    public const string NumbersCode = "NUMBERS";
    public const string PagesCode = "PAGES";
    /// <summary>
    /// These two are lowercase extensions rather than uppercase codes. TextExtension ("txt") is a
    /// different entry from TextCode ("TEXT").
    /// </summary>
    public const string LogExtension = "log";
    public const string TextExtension = "txt";
    /// <summary>
    /// The folder, marker, suffix and metric-log names from here to MetricLogAnonName are not
    /// format codes and appear in neither list nor the description map.
    /// </summary>
    public const string IpsFolder = "ips";
    public const string IpsCaSyncedMarker = "ips.ca.synced";
    public const string SessionSuffix = ".session";
    public const string IpsSyncedMarker = "ips.synced";
    public const string MetricLogName = "metriclog";
    public const string MetricLogAnonName = "metriclog.anon";
    public const string SamCode = "SAM";
    public const string ObdCode = "OBD";
    public const string DxCode = "DX";
    public const string Dx2Code = "DX2";
    public const string EnsCode = "ENS";
    public const string FftCode = "FFT";
    public const string FlwCode = "FLW";
    public const string HwpCode = "HWP";
    public const string JttCode = "JTT";
    public const string JtdCode = "JTD";
    public const string JbwCode = "JBW";
    public const string JwCode = "JW";
    public const string QwCode = "QW";
    /// <summary>
    /// The value is the digit string "123", not a letter code, and it is listed and looked up like
    /// any other code.
    /// </summary>
    public const string Lotus123Code = "123";
    public const string Ws5Code = "WS5";
    public const string WsdCode = "WSD";
    public const string ChpCode = "CHP";
    public const string LwpCode = "LWP";
    public const string MifCode = "MIF";
    public const string MppCode = "MPP";
    public const string ModCode = "MOD";
    public const string MswCode = "MSW";
    public const string Mwp2Code = "MWP2";
    public const string MvpfCode = "MVPF";
    public const string WpCode = "WP";
    public const string LtrCode = "LTR";
    public const string IwaCode = "IWA";
    public const string PfsCode = "PFS";
    public const string PlCode = "PL";
    public const string Wq2Code = "WQ2";
    public const string Wb2Code = "WB2";
    public const string Wb3Code = "WB3";
    public const string QpwCode = "QPW";
    public const string CalCode = "CAL";
    public const string Shw3Code = "SHW3";
    public const string SmsCode = "SMS";
    public const string SdwCode = "SDW";
    public const string TextCode = "TEXT";
    public const string TwCode = "TW";
    public const string VcfCode = "VCF";
    public const string VsdCode = "VSD";
    public const string Vw4Code = "VW4";
    public const string Wk2Code = "WK2";
    public const string Wk3Code = "WK3";
    public const string WksCode = "WKS";
    public const string OrgCode = "ORG";
    public const string WordPerfectCode = "WPD";
    public const string WplCode = "WPL";
    public const string WpwCode = "WPW";
    public const string WsCode = "WS";
    public const string XyWriteCode = "XY";
    public const string SsCode = "SS";
    public const string FolCode = "FOL";

    /// <summary>
    /// The keys are exactly the legacy codes, so only those have names; modern codes such as DOCX
    /// have no entry. The comparer ignores case, so "wpd" and "WPD" both find "WordPerfect".
    /// Several codes share one name, as WQ2, WB2 and WB3 all map to "Quattro Pro". Because the
    /// initializer uses indexer syntax, a repeated key would silently overwrite the earlier value
    /// instead of throwing.
    /// </summary>
    public static IReadOnlyDictionary<string, string> FormatDescriptions = new Dictionary<string, string>(System.StringComparer.InvariantCultureIgnoreCase)
    {
        [ObdCode] = "Microsoft Office Binder",
        [DxCode] = "Dec DX",
        [Dx2Code] = "DEC WPS Plus",
        [EnsCode] = "Enable Spreadsheet",
        [FftCode] = "IBM DCA/FFT",
        [FlwCode] = "Freelance 96/97",
        [JttCode] = "Ichitaro 11.x/12.x/13.x/2004",
        [JtdCode] = "Ichitaro 11.x/12.x/13.x/2004",
        [JbwCode] = "Ichitaro 4.x/5.x/6.x",
        [JwCode] = "JustWrite",
        [QwCode] = "JustWrite",
        [Lotus123Code] = "Lotus 1-2-3",
        [Ws5Code] = "WordStar",
        [WsdCode] = "WordStar",
        [ChpCode] = "Legacy Word Processor",
        [LwpCode] = "Lotus WordPro",
        [MifCode] = "FrameMaker",
        [MppCode] = "Microsoft Project 98-2003",
        [ModCode] = "Multiplan 4.0",
        [MswCode] = "Microsoft Word for DOS 6.x",
        [Mwp2Code] = "Mac WordPerfect 3.0",
        [MvpfCode] = "Mac WordPerfect 1.x",
        [WpCode] = "OfficeWriter",
        [LtrCode] = "PC File 5.0 Doc",
        [IwaCode] = "PFS First Choice",
        [PfsCode] = "Professional Write 1",
        [PlCode] = "PFS: Plan",
        [Wq2Code] = "Quattro Pro",
        [Wb2Code] = "Quattro Pro",
        [Wb3Code] = "Quattro Pro",
        [QpwCode] = "Quattro Pro Win 9.0-12.0",
        [CalCode] = "SuperCalc 5",
        [Shw3Code] = "Corel Presentations 7.0-12.0",
        [SmsCode] = "Smart Spreadsheet",
        [SdwCode] = "StarOffice 5.2 Writer",
        [TextCode] = "ASCII Text",
        [TwCode] = "Total Word",
        [VcfCode] = "VCard",
        [VsdCode] = "Visio",
        [Vw4Code] = "VolksWriter",
        [Wk2Code] = "Lotus 1-2-3 Rel 2 for OS/2",
        [Wk3Code] = "Lotus 1-2-3 Rel 2 for OS/2",
        [WksCode] = "Microsoft Works",
        [OrgCode] = "WordMarc",
        [WordPerfectCode] = "WordPerfect",
        [WplCode] = "Digital WPS Plus",
        [WpwCode] = "Perfect",
        [WsCode] = "WordStar 2000",
        [XyWriteCode] = "XyWrite / Nota Bene",
        [SsCode] = "PFS: First Choice spreadsheet",
        [FolCode] = "PFS: First Choice database",
    };

    /// <summary>
    /// Returns the application name for a known format code
    /// </summary>
    /// <param name="shortName">the format code</param>
    /// <returns>application name, or the code itself if unknown</returns>
    public static string GetDescription(string shortName)
    {
        // Lookup is case-insensitive through the dictionary's comparer. For example, "wk3" returns
        // "Lotus 1-2-3 Rel 2 for OS/2". A null shortName makes the Dictionary lookup throw
        // ArgumentNullException instead of reaching the fallback.
        if (FormatDescriptions.TryGetValue(shortName, out var value))
            return value;
        // Unknown codes come back unchanged, in the caller's casing, so "DOCX" yields "DOCX" and
        // "docx" yields "docx". Callers cannot tell a missing name from a description by the
        // return value alone.
        return shortName;
    }
}
