/// <summary>
/// Disabled is zero, so a default value means off.
/// </summary>
public enum ToggleState
{
    Disabled,
    Enabled,
}

/// <summary>
/// Members are numbered by position; inserting or reordering changes stored values.
/// </summary>
public enum AcquisitionMode
{
    Mode0,
    Mode1,
    Mode2,
    Mode3,
    Mode4,
    Mode5,
    Mode6,
    Mode7,
    // The value-type names that the property and exif code read.
    Undefined = Mode0,
    Int = Mode1,
    DateTime2 = Mode2,
    Long = Mode3,
    Double2 = Mode4,
    String = Mode5,
    Boolean = Mode6,
}

/// <summary>
/// Members are numbered by position, 0 to 111; add new ones only at the end to keep stored values
/// valid.
/// </summary>
public enum ArtifactKind
{
    Kind0,
    Kind1,
    Kind2,
    Kind3,
    Kind4,
    Kind5,
    Kind6,
    Kind7,
    Kind8,
    Kind9,
    Kind10,
    Kind11,
    Kind12,
    Kind13,
    Kind14,
    Kind15,
    Kind16,
    Kind17,
    Kind18,
    Kind19,
    Kind20,
    Kind21,
    Kind22,
    Kind23,
    Kind24,
    Kind25,
    Kind26,
    Kind27,
    Kind28,
    Kind29,
    Kind30,
    Kind31,
    Kind32,
    Kind33,
    Kind34,
    Kind35,
    Kind36,
    Kind37,
    Kind38,
    Kind39,
    Kind40,
    Kind41,
    Kind42,
    Kind43,
    Kind44,
    Kind45,
    Kind46,
    Kind47,
    Kind48,
    Kind49,
    Kind50,
    Kind51,
    Kind52,
    Kind53,
    Kind54,
    Kind55,
    Kind56,
    Kind57,
    Kind58,
    Kind59,
    Kind60,
    Kind61,
    Kind62,
    Kind63,
    Kind64,
    Kind65,
    Kind66,
    Kind67,
    Kind68,
    Kind69,
    Kind70,
    Kind71,
    Kind72,
    Kind73,
    Kind74,
    Kind75,
    Kind76,
    Kind77,
    Kind78,
    Kind79,
    Kind80,
    Kind81,
    Kind82,
    Kind83,
    Kind84,
    Kind85,
    Kind86,
    Kind87,
    Kind88,
    Kind89,
    Kind90,
    Kind91,
    Kind92,
    Kind93,
    Kind94,
    Kind95,
    Kind96,
    Kind97,
    Kind98,
    Kind99,
    Kind100,
    Kind101,
    Kind102,
    Kind103,
    Kind104,
    Kind105,
    Kind106,
    Kind107,
    Kind108,
    Kind109,
    Kind110,
    Kind111,
}

/// <summary>
/// Backed by short, so values must stay within the Int16 range.
/// </summary>
public enum ArtifactSubKind : short
{
    Sub0,
    Sub1,
    Sub2,
    Sub3,
    Sub4,
    Sub5,
    Sub6,
    Sub7,
    Sub8,
    Sub9,
    Sub10,
    Sub11,
    Sub12,
    Sub13,
    Sub14,
    Sub15,
    Sub16,
    Sub17,
    Sub18,
    Sub19,
    Sub20,
    Sub21,
    Sub22,
    Sub23,
    Sub24,
    Sub25,
    Sub26,
    Sub27,
    Sub28,
    Sub29,
    Sub30,
    Sub31,
    Sub32,
    Sub33,
    Sub34,
    Sub35,
    Sub36,
    Sub37,
    Sub38,
    Sub39,
    Sub40,
    Sub41,
    Sub42,
    Sub43,
    Sub44,
    Sub45,
    Sub46,
    Sub47,
    Sub48,
    Sub49,
    Sub50,
    Sub51,
    Sub52,
    Sub53,
    Sub54,
    Sub55,
}

public enum ScanMode
{
    Mode0,
    Mode1,
    Mode2,
}

/// <summary>
/// Values run 0 to 5 in order rather than as bit values, so they cannot be combined as flags.
/// </summary>
public enum ItemFlags
{
    Flag0,
    Flag1,
    Flag2,
    Flag3,
    Flag4,
    Flag5,
}

public enum ItemState
{
    State0,
    State1,
    State2,
    State3,
    State4,
    State5,
}

public enum ItemType
{
    Type0,
    Type1,
    Type2,
    Type3,
    Type4,
    Type5,
    Type6,
}

public enum ResultKind
{
    Result0,
    Result1,
}
