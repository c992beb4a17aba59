/*
 * Builds short labelled report strings for messenger artifacts and sorts content kinds into report
 * groups. Most public formatters follow one pattern: AppendPrefixLine writes an optional header
 * line, a marker text is appended, and AppendField adds "label, separator, value" lines, leaving
 * out any field whose value is blank. All fixed label and marker text comes from
 * ProfileHolder.DecodeString at call time. The kind helpers turn file names, extensions, MIME
 * types, artifact categories and messenger types into ContentFormat values, and MapOverviewType
 * places a ContentFormat in one of five read-only kind sets. The only shared state is those arrays
 * and the analysis settings read when dates are formatted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fennetor.Core.Analyzers;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base.Entities;

/// <summary>
/// Stateless static helper. Every member is either a constant or a method whose result depends only
/// on its arguments, the static kind arrays and, for dates, the current analysis settings.
/// </summary>
public static class MessageFormatter
{
	private const string GroupChatMarker = "[GROUP CHAT]";

	private const string SnippetMarker = "[SNIPPET]";

	private const string GroupCallMarker = "[GROUP CALL]";

	private const string VideoGroupCallMarker = "[VIDEO GROUP CALL]";

	private const string VideoChatMarker = "[VIDEO CHAT]";

	private const string ChatCreatedMarker = "[CHAT CREATED]";

	private const string UserInvitedMarker = "[USER INVITED]";

	private const string ActionMarker = "[ACTION]";

	private const string StoryTransferMarker = "[STORY TRANSFER]";

	private const string EmojiMarker = "[EMOJI]";

	private const string ReactionMarker = "[REACTION]";

	private const string ForwardedMessageMarker = "[FORWARDED MESSAGE]";

	private const string MessageTextPrefix = "message text: ";

	private const string DashSeparator = " - ";

	private const string UrlsKey = "urls";

	/// <summary>
	/// Composite format string with a single {0} placeholder, so string.Format must be given at
	/// least one argument.
	/// </summary>
	private const string GroupChatMessageFromFormat = "[GROUP CHAT MESSAGE FROM {0}]";

	private const string EventMarker = "[EVENT]";

	private const string VideoNoteMarker = "[VIDEO NOTE]";

	private const string AudioNoteMarker = "[AUDIO NOTE]";

	private const string MultiFileTransferMarker = "[MULTI FILE TRANSFER]";

	public const string StickerMarker = "[STICKER]";

	public const string GraffitiMarker = "[GRAFFITI]";

	public const string SystemInfoMarker = "[SYSTEM INFO]";

	public const string CallMarker = "[CALL]";

	public const string FileTransferMarker = "[FILE TRANSFER]";

	public const string LocationMarker = "[LOCATION]";

	public const string PictureTransferMarker = "[PICTURE TRANSFER]";

	public const string VideoCallMarker = "[VIDEO CALL]";

	public const string VideoTransferMarker = "[VIDEO TRANSFER]";

	public const string AudioTransferMarker = "[AUDIO TRANSFER]";

	public const string VoiceMailMarker = "[VOICE MAIL]";

	public const string UnknownGroupChatText = "<unknown group chat>";

	public const string UrlMarker = "[URL]";

	public const string ContactInfoMarker = "[CONTACT INFO]";

	public const string ChatNameUpdatedMarker = "[CHAT NAME WAS UPDATED]";

	public const string UsersAddedMarker = "[USERS WERE ADDED TO THE CHAT]";

	public const string UnknownChatActionMarker = "[UNKNOWN CHAT ACTION]";

	public const string UnknownContactSharingMarker = "[UNKNOWN CONTACT SHARING]";

	public const string UnknownContactMarker = "[UNKNOWN CONTACT]";

	public const string PollMarker = "[POLL]";

	public const string PinMarker = "[PIN]";

	public const string ViewedLabelMarker = "[VIEWED LABEL]";

	public const string DeletedMessageMarker = "[DELETED MESSAGE]";

	public const string LikeMarker = "[LIKE]";

	public const string DraftMarker = "[DRAFT]";

	public const string UnknownAttachmentMarker = "[UNKNOWN ATTACHMENT]";

	public const string NotFoundMarker = "[NOT FOUND]";

	public const string BotPrefix = "bot: ";

	public const string EncryptedTextMarker = "[ENCRYPTED TEXT]";

	public const string UnzipFailedMarker = "[UNZIP FAILED]";

	public const string DynamicDiskMarker = "[DYNAMIC DISK]";

	public const string DiskWithSignatureMarker = "[DISK WITH SIGNATURE]";

	public const string ColonSeparator = ":";

	public const string JoinedTelegramText = "[USERNAME] joined Telegram!";

	public const string ScreenSharingMarker = "[SCREEN SHARING]";

	public const string CoBrowseMarker = "[CO-BROWSE]";

	public const string MeetingInvitationMarker = "[MEETING INVITATION]";

	public const string GiftMarker = "[GIFT]";

	public const string WallRecordMarker = "[RECORD ON THE WALL]";

	public const string IdKey = "id";

	public const string FilenameKey = "filename";

	public const string UrlKey = "url";

	public const string UrlToFileKey = "url to file";

	public const string DescriptionKey = "description";

	public const string ListSeparator = ", ";

	public const string TitleKey = "title";

	public const string StartsAtPrefix = "starts at ";

	/// <summary>
	/// The chat kinds. The five kind arrays share no values, so MapOverviewType returns the same
	/// group whatever order it checks them in. A ContentFormat missing from all five maps to null.
	/// </summary>
	private static readonly IEnumerable<ContentFormat> chatKinds = new ContentFormat[8]
	{
		ContentFormat.Code0,
		ContentFormat.Code5,
		ContentFormat.Code7,
		ContentFormat.Code8,
		ContentFormat.Code9,
		ContentFormat.Code10,
		ContentFormat.Code12,
		ContentFormat.Code16
	};

	private static readonly IEnumerable<ContentFormat> fileTransferKinds = new ContentFormat[3]
	{
		ContentFormat.Code1,
		ContentFormat.Code4,
		ContentFormat.Code17
	};

	private static readonly IEnumerable<ContentFormat> callKinds = new ContentFormat[2]
	{
		ContentFormat.Code2,
		ContentFormat.Code11
	};

	private static readonly IEnumerable<ContentFormat> smsKinds = new ContentFormat[3]
	{
		ContentFormat.Code6,
		ContentFormat.Code18,
		ContentFormat.Code19
	};

	/// <summary>
	/// Holds exactly one kind. MapOverviewType checks it last.
	/// </summary>
	private static readonly IEnumerable<ContentFormat> voiceMailKinds = new ContentFormat[1] { ContentFormat.Code3 };

	/// <summary>
	/// Returns the shared static array typed as a sequence, not a copy. The same applies to the
	/// four getters below.
	/// </summary>
	public static IEnumerable<ContentFormat> GetChatKinds()
	{
		return chatKinds;
	}

	public static IEnumerable<ContentFormat> GetFileTransferKinds()
	{
		return fileTransferKinds;
	}

	public static IEnumerable<ContentFormat> GetCallKinds()
	{
		return callKinds;
	}

	public static IEnumerable<ContentFormat> GetSmsKinds()
	{
		return smsKinds;
	}

	public static IEnumerable<ContentFormat> GetVoiceMailKinds()
	{
		return voiceMailKinds;
	}

	/// <summary>
	/// string.Format is called without a format provider, so the number is rendered with the
	/// current culture.
	/// </summary>
	public static string FormatNumbered(int number)
	{
		return string.Format(ProfileHolder.DecodeString("XUEHUejlkStgcFfVdlWYma1eb1{lYq|X", '\u0011'), number);
	}

	/// <summary>
	/// Null, empty or whitespace-only text returns the opening piece alone. Otherwise the text goes
	/// between the opening and closing pieces. For example, "  " gives just the opening piece.
	/// </summary>
	public static string WrapOptional(string text = "")
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("XUEHUё", '\t');
		}
		return ProfileHolder.DecodeString("XUEHUё", '\t') + text + ProfileHolder.DecodeString("FPTDPлжsj", '\t');
	}

	/// <summary>
	/// alternative selects the base label. A null or negative duration returns the base label plus
	/// a decoded suffix. Zero or a positive value goes through FormatWithNumber with the base
	/// label, so 0 is printed as a number rather than treated as missing.
	/// </summary>
	public static string FormatDuration(int? duration = null, bool alternative = false)
	{
		string text = alternative ? ProfileHolder.DecodeString("DX_LTEя[FC`XFUY", '\v') : ProfileHolder.DecodeString("XUEHUё`SeQzя`a|aASoXeWp~", '\v');
		string text2 = text + ProfileHolder.DecodeString("XUEHUё", '\v');
		if (!duration.HasValue || duration.Value < 0)
		{
			return text2;
		}
		return FormatWithNumber(text ?? "", duration.Value);
	}

	/// <summary>
	/// text is not checked. A null text gives the label and separator only, because C#
	/// concatenation treats null as empty.
	/// </summary>
	public static string WithColon(string text)
	{
		return JoinWith(ProfileHolder.DecodeString("XUEHU']", '\u0006'), text);
	}

	/// <summary>
	/// A value is always passed, so FormatWithNumber always takes its formatting branch, negative
	/// numbers included.
	/// </summary>
	public static string FormatSeconds(int value)
	{
		return FormatWithNumber(ProfileHolder.DecodeString("ё[`_LS^", '\u0004'), value);
	}

	/// <summary>
	/// AppendPrefixLine tests the header with IsNullOrEmpty, so a whitespace-only header still
	/// produces its own line. The body label is always written. The text is wrapped after it only
	/// when it is not blank.
	/// </summary>
	public static string BuildTextBlock(string text, string header = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(AppendWrapped(ProfileHolder.DecodeString("U:eTL`Zm", '\n'), text));
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Same layout as BuildTextBlock, with a different body label.
	/// </summary>
	public static string BuildNamedBlock(string text, string header = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(AppendWrapped(ProfileHolder.DecodeString("®аЎяҰԾůťЯฅϨͽຫг໴ຯതුඇ࿻Տʈʎ˟", '\b'), text));
		return stringBuilder.ToString();
	}

	public static string GetNoneMarker(bool alternative = false)
	{
		if (!alternative)
		{
			return ProfileHolder.DecodeString("FPTDPё", '\a');
		}
		return ProfileHolder.DecodeString("FPTDPё", '\a');
	}

	public static string GetDefaultText()
	{
		return ProfileHolder.DecodeString("SDDVфcfeW`e_cgpDFXe", '\u0012');
	}

	/// <summary>
	/// Blank text returns the prefix alone, so callers always get at least the prefix.
	/// </summary>
	public static string PrefixOrEmpty(string text)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("ё{o}ACDD", '\0');
		}
		return ProfileHolder.DecodeString("ё{o}ACDD", '\0') + text;
	}

	/// <summary>
	/// Builds on PrefixOrEmpty. The suffix and its decoded separator are added only when the suffix
	/// is not blank. For example, text "" and suffix "x" give prefix, separator, "x".
	/// </summary>
	public static string ComposePrefixed(string text, string suffix)
	{
		string text2 = PrefixOrEmpty(text);
		if (string.IsNullOrWhiteSpace(suffix))
		{
			return text2;
		}
		return text2 + ProfileHolder.DecodeString("ё", '\t') + suffix;
	}

	/// <summary>
	/// Unlike the PrefixOr... helpers, nothing is checked here. A null text yields the prefix alone
	/// because concatenation treats null as empty.
	/// </summary>
	public static string PrefixAlways(string text)
	{
		return ProfileHolder.DecodeString("ё]`_LSё", '\u0012') + text;
	}

	/// <summary>
	/// Starts from a decoded head. It then adds up to three lines: a fixed label with first, a
	/// fixed label with second, and the caller's label with value. Each line is dropped when its
	/// value is blank. Calls that pass only first and second therefore never emit the third line.
	/// </summary>
	public static string JoinFourParts(string first, string second, string label = "", string value = "")
	{
		StringBuilder stringBuilder = new StringBuilder(ProfileHolder.DecodeString("ё", '\u0001'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("aёgkۆ۱я`rp`mё]ьໃଙ྽|҄Ҟ", '\u0001'), first);
		AppendField(stringBuilder, ProfileHolder.DecodeString("Pff]", '\u0001'), second);
		AppendField(stringBuilder, label, value);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// The header is used as the first field's value, not as a separate header line, so a blank
	/// header simply drops that field.
	/// </summary>
	public static string FormatLabelled(string header = "")
	{
		return JoinFourParts(header, ProfileHolder.DecodeString("ё", '\u0010'));
	}

	/// <summary>
	/// Fills all four parts. The trailing value appears under the decoded third label only when it
	/// is not blank.
	/// </summary>
	public static string FormatTrailing(string value, string header = "")
	{
		return JoinFourParts(header, ProfileHolder.DecodeString("®sֆ", '\u0003'), ProfileHolder.DecodeString("ё", '\u0003'), value);
	}

	public static string FormatHeader(string header = "")
	{
		return JoinFourParts(header, ProfileHolder.DecodeString("``SɔЉنמ", '\u0011'));
	}

	public static string FormatFooter(string value, string header = "")
	{
		return JoinFourParts(header, ProfileHolder.DecodeString("ё", '\t'), ProfileHolder.DecodeString("ё", '\t'), value);
	}

	public static string FormatCaption(string value, string header = "")
	{
		return JoinFourParts(header, ProfileHolder.DecodeString("ё]`_", '\u0001'), ProfileHolder.DecodeString("ё", '\u0001'), value);
	}

	/// <summary>
	/// A blank unit gives a single decoded label. Otherwise the unit is placed between two decoded
	/// pieces. A null value returns that label with no number.
	/// </summary>
	public static string FormatWithUnit(int? value, string unit = null)
	{
		string label = (string.IsNullOrWhiteSpace(unit) ? ProfileHolder.DecodeString("®", '\t') : (ProfileHolder.DecodeString("Tё໅ು྄ؗޖຐั͵ห྽਀ஶྤࠛᇗᅌਔභϾ٦Ҹอඍмநొყ`M", '\t') + unit + ProfileHolder.DecodeString("а", '\t')));
		return FormatWithNumber(label, value);
	}

	/// <summary>
	/// The suffix is wrapped into the label only when it is not blank. The text is then attached by
	/// AppendWrapped, which skips blank text.
	/// </summary>
	public static string FormatWithSuffix(string text, string suffix = null)
	{
		string label = (string.IsNullOrWhiteSpace(suffix) ? ProfileHolder.DecodeString("", '\r') : (ProfileHolder.DecodeString("", '\r') + suffix + ProfileHolder.DecodeString("", '\r')));
		return AppendWrapped(label, text);
	}

	public static string PrefixOrEmptyText(string text)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("", '\u000f');
		}
		return ProfileHolder.DecodeString("", '\u000f') + text;
	}

	public static string PrefixOrEmptyLine(string text)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("", '\b');
		}
		return ProfileHolder.DecodeString("", '\b') + text;
	}

	public static string FormatCountText(int? value)
	{
		return FormatWithNumber(ProfileHolder.DecodeString("", '\u0011'), value);
	}

	public static string FormatBracketed(string text)
	{
		return AppendWrapped(ProfileHolder.DecodeString("", '\u0004'), text);
	}

	/// <summary>
	/// When asSeconds is false this goes through FormatDuration, so a negative value yields the
	/// label plus suffix with no number. When it is true, FormatSeconds prints any int, negatives
	/// included.
	/// </summary>
	public static string FormatIntOrSeconds(int value, bool asSeconds)
	{
		if (!asSeconds)
		{
			return FormatDuration(value, false);
		}
		return FormatSeconds(value);
	}

	/// <summary>
	/// Picks a marker by value and always appends the same decoded suffix.
	/// </summary>
	public static string FormatBoolMarker(bool value)
	{
		string marker = value ? ProfileHolder.DecodeString("", '\u0013') : ProfileHolder.DecodeString("", '\u0013');
		return marker + ProfileHolder.DecodeString("", '\u0013');
	}

	/// <summary>
	/// Central numeric helper. A null number returns the label unchanged. Otherwise the label and
	/// number are arguments 0 and 1 of a decoded composite format, rendered with the current
	/// culture.
	/// </summary>
	private static string FormatWithNumber(string label, int? number)
	{
		if (!number.HasValue)
		{
			return label;
		}
		return string.Format(ProfileHolder.DecodeString("", '\u0010'), label, number.Value);
	}

	/// <summary>
	/// Blank value returns text untouched. Otherwise value is placed between two decoded pieces
	/// after text.
	/// </summary>
	private static string AppendWrapped(string text, string value)
	{
		if (!string.IsNullOrWhiteSpace(value))
		{
			return text + ProfileHolder.DecodeString("", '\b') + value + ProfileHolder.DecodeString("", '\b');
		}
		return text;
	}

	/// <summary>
	/// Neither argument is checked. Null parts concatenate as empty.
	/// </summary>
	private static string JoinWith(string first, string second)
	{
		return first + ProfileHolder.DecodeString("", '\u0003') + second;
	}

	/// <summary>
	/// A missing Duration produces null from the conditional, which ?? turns into an empty string.
	/// A present value is converted by TextUtil.ToInvariantString. For example, 75 becomes its
	/// digit string.
	/// </summary>
	public static string FormatContactDuration(IContactConnection connection)
	{
		int? duration = connection.Duration;
		return (duration.HasValue ? TextUtil.ToInvariantString(duration.GetValueOrDefault()) : null) ?? string.Empty;
	}

	/// <summary>
	/// Dispatches on the same three kinds IsSpecialKind recognises: Code3 goes to FormatTagged,
	/// Code4 to FormatMessageWithFooter, Code17 to FormatEntry, and every other kind to
	/// FormatMessage. The footer is dropped for Code3 and for the default kinds.
	/// </summary>
	public static string FormatByKind(ContentFormat kind, string value, string text = "", string details = "", bool marked = false, string footer = "")
	{
		if (kind == ContentFormat.Code3)
		{
			return FormatTagged(value, text, details, marked);
		}
		if (kind == ContentFormat.Code4)
		{
			return FormatMessageWithFooter(value, text, details, marked, footer);
		}
		if (kind == ContentFormat.Code17)
		{
			return FormatEntry(value, text, details, marked, footer);
		}
		return FormatMessage(value, text, details, marked);
	}

	/// <summary>
	/// The explicit interface casts throw InvalidCastException if the conversation does not
	/// implement both interfaces. A Code3 conversation with a duration uses the count text as its
	/// marker. All other cases go through FormatByKind with no details or footer. The
	/// conversation's Text becomes the header line in both paths.
	/// </summary>
	public static string FormatConversation(IConversation conversation, string value, bool marked = false)
	{
		string text = ((ITextContactConnectionWithDirection)conversation).Text;
		ContentFormat kind = conversation.ArtifactType;
		int? duration = ((IContactConnection)conversation).Duration;
		if (kind == ContentFormat.Code3 && duration.HasValue)
		{
			return FormatLabelledValue(value, text, duration, "", marked);
		}
		return FormatByKind(kind, value, text, "", marked, "");
	}

	/// <summary>
	/// Same category-to-formatter pairing as MapConversationKind: Option1 behaves like Code4,
	/// Option5 like Code17, and Option15 like Code3. Change both methods together.
	/// </summary>
	public static string FormatByConversationKind(ArtifactCategory category, string value, string text = "", string details = "", bool marked = false, string footer = "")
	{
		if (category == ArtifactCategory.Option1)
		{
			return FormatMessageWithFooter(value, text, details, marked, footer);
		}
		if (category == ArtifactCategory.Option5)
		{
			return FormatEntry(value, text, details, marked, footer);
		}
		if (category == ArtifactCategory.Option15)
		{
			return FormatTagged(value, text, details, marked);
		}
		return FormatMessage(value, text, details, marked);
	}

	/// <summary>
	/// Passes an empty footer, so the footer field never appears.
	/// </summary>
	public static string FormatMessage(string value, string text = "", string details = "", bool marked = false)
	{
		return BuildMessage(ProfileHolder.DecodeString("", '\u0006'), value, text, details, marked, "");
	}

	/// <summary>
	/// These two wrappers differ from FormatMessage only in their marker and in passing the
	/// caller's footer through.
	/// </summary>
	public static string FormatMessageWithFooter(string value, string text = "", string details = "", bool marked = false, string footer = "")
	{
		return BuildMessage(ProfileHolder.DecodeString("", '\n'), value, text, details, marked, footer);
	}

	public static string FormatEntry(string value, string text = "", string details = "", bool marked = false, string footer = "")
	{
		return BuildMessage(ProfileHolder.DecodeString("", '\u0013'), value, text, details, marked, footer);
	}

	/// <summary>
	/// Layout: optional header line, a fixed marker, then three labelled fields, each left out when
	/// its value is blank. third defaults to empty, so it is omitted unless supplied.
	/// </summary>
	public static string FormatLabelledBlock(string first, string second, string header, string third = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(ProfileHolder.DecodeString("", '\f'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\f'), first);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\f'), second);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\f'), third);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// A blank line returns text as given, even when text is null. Otherwise text becomes a
	/// prefixed first line only when it is non-empty, and line follows it.
	/// </summary>
	public static string AppendOnNewLine(string text, string line)
	{
		if (string.IsNullOrWhiteSpace(line))
		{
			return text;
		}
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, text);
		stringBuilder.Append(line);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Extension method on StringBuilder, but called here in static form. It uses IsNullOrEmpty,
	/// not IsNullOrWhiteSpace, so a header of spaces still gets written. The line is preceded by a
	/// decoded piece and followed by a newline.
	/// </summary>
	private static void AppendPrefixLine(this StringBuilder builder, string line)
	{
		if (!string.IsNullOrEmpty(line))
		{
			builder.Append(ProfileHolder.DecodeString("", '\0')).AppendLine(line);
		}
	}

	/// <summary>
	/// Skips blank values entirely. Otherwise it writes a newline first, then label, separator and
	/// value. Fields therefore start on a new line and the result never ends with a newline. For
	/// example, builder "M", label "L", value "v" gives "M", newline, "L", separator, "v".
	/// </summary>
	private static void AppendField(this StringBuilder builder, string label, string value)
	{
		if (!string.IsNullOrWhiteSpace(value))
		{
			builder.AppendLine().Append(label).Append(ProfileHolder.DecodeString("", '\0')).Append(value);
		}
	}

	public static string FormatTagged(string value, string text, string details = "", bool marked = false)
	{
		return BuildMessage(ProfileHolder.DecodeString("", '\v'), value, text, details, marked, "");
	}

	/// <summary>
	/// A null count makes FormatCountText return its bare label, which then serves as the marker.
	/// </summary>
	public static string FormatLabelledValue(string value, string text, int? count, string details = "", bool marked = false)
	{
		return BuildMessage(FormatCountText(count), value, text, details, marked, "");
	}

	/// <summary>
	/// Output order is: header line from text (when non-empty), marker, an optional decoded mark
	/// when marked is true, then value, details and footer fields. Each field is left out when
	/// blank. For example, empty text, marked false, value "abc" and nothing else gives the marker,
	/// newline, label, separator, "abc".
	/// </summary>
	private static string BuildMessage(string marker, string value, string text, string details, bool marked, string footer = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, text);
		stringBuilder.Append(marker);
		if (marked)
		{
			stringBuilder.Append(ProfileHolder.DecodeString("", '\u0010'));
		}
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0010'), value);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0010'), details);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0010'), footer);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Header line, fixed marker, then two optional labelled fields. second defaults to empty and
	/// is then omitted.
	/// </summary>
	public static string FormatPairs(string header, string first, string second = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(ProfileHolder.DecodeString("", '\u0005'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0005'), first);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0005'), second);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// No header line. The builder starts with a fixed marker, followed by up to three labelled
	/// fields.
	/// </summary>
	public static string FormatTriplet(string first, string second, string third)
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(ProfileHolder.DecodeString("", '\u0001'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0001'), first);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0001'), second);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0001'), third);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// An empty header means no prefix line, and the empty second argument means only the first
	/// field can appear.
	/// </summary>
	public static string FormatSingleLine(string text)
	{
		return FormatSection(string.Empty, text, "");
	}

	/// <summary>
	/// The two numbers go through different CoordinateConverter methods, FormatValue and
	/// FormatWithDefaults. Each field is still left out when its converted text is blank. The label
	/// field comes before both numbers.
	/// </summary>
	public static string FormatRange(string header, double? first, double? second, string label = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(ProfileHolder.DecodeString("", '\a'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\a'), label);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\a'), CoordinateConverter.FormatValue(first));
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\a'), CoordinateConverter.FormatWithDefaults(second));
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Header line, fixed marker, then up to two labelled fields.
	/// </summary>
	public static string FormatSection(string header, string first, string second = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(ProfileHolder.DecodeString("", '\b'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\b'), first);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\b'), second);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// The int is turned into text by TextUtil.ToInvariantString before being passed on as a
	/// notice.
	/// </summary>
	public static string FormatMessageType(int value)
	{
		return FormatNotice(TextUtil.ToInvariantString(value));
	}

	public static string FormatNotice(string text)
	{
		return FormatParagraph(text, ProfileHolder.DecodeString("", '\u000e'), "");
	}

	/// <summary>
	/// Unlike most formatters here, the caller supplies the field label. A blank value leaves only
	/// the header line and the marker.
	/// </summary>
	public static string FormatParagraph(string value, string label, string header = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(ProfileHolder.DecodeString("", '\u000e'));
		AppendField(stringBuilder, label, value);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Each non-blank part gets a decoded prefix, and a newline goes between them only when both
	/// are present. If both are blank, the combined value is empty, FormatParagraph drops the
	/// field, and only its marker remains.
	/// </summary>
	public static string FormatMultiline(string first, string second)
	{
		StringBuilder stringBuilder = new StringBuilder();
		bool hasFirst = !string.IsNullOrWhiteSpace(first);
		if (hasFirst)
		{
			stringBuilder.Append(ProfileHolder.DecodeString("", '\u0006') + first);
		}
		if (!string.IsNullOrWhiteSpace(second))
		{
			if (hasFirst)
			{
				stringBuilder.AppendLine();
			}
			stringBuilder.Append(ProfileHolder.DecodeString("", '\u0006') + second);
		}
		return FormatParagraph(stringBuilder.ToString(), ProfileHolder.DecodeString("", '\u0006'), "");
	}

	/// <summary>
	/// The builder starts from a decoded head. Blank text leaves the head alone.
	/// </summary>
	public static string FormatQuote(string text)
	{
		StringBuilder stringBuilder = new StringBuilder(ProfileHolder.DecodeString("", '\u0005'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0005'), text);
		return stringBuilder.ToString();
	}

	public static string PrefixIfNotEmpty(string text)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("", '\u0001');
		}
		return ProfileHolder.DecodeString("", '\u0001') + text;
	}

	/// <summary>
	/// The name is prefixed only when it is not blank. It is then combined with the count in a
	/// decoded composite format using the current culture.
	/// </summary>
	public static string FormatNamedCount(string name, int count)
	{
		return string.Format(ProfileHolder.DecodeString("", '\u0003'), PrefixIfNotEmpty(name), count);
	}

	/// <summary>
	/// fields must not be null, because Count is read before anything else. An empty dictionary
	/// returns a decoded fallback. Otherwise each pair is written in enumeration order with its key
	/// as the label, and pairs with blank values are skipped.
	/// </summary>
	public static string FormatDictionary(IReadOnlyDictionary<string, string> fields)
	{
		if (fields.Count > 0)
		{
			StringBuilder stringBuilder = new StringBuilder(ProfileHolder.DecodeString("", '\f'));
			foreach (KeyValuePair<string, string> field in fields)
			{
				AppendField(stringBuilder, field.Key, field.Value);
			}
			return stringBuilder.ToString();
		}
		return ProfileHolder.DecodeString("", '\f');
	}

	public static string PrefixTrimmed(string text)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("", '\f');
		}
		return ProfileHolder.DecodeString("", '\f') + text;
	}

	public static string PrefixSmall(string text)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("", '\u0003');
		}
		return ProfileHolder.DecodeString("", '\u0003') + text;
	}

	/// <summary>
	/// alternative selects the label. A null count leaves the label without a number. The two
	/// optional fields follow under fixed labels.
	/// </summary>
	public static string FormatCountLabel(int? count, string first = "", bool alternative = false, string second = "")
	{
		string label = alternative ? ProfileHolder.DecodeString("", '\r') : ProfileHolder.DecodeString("", '\r');
		StringBuilder stringBuilder = new StringBuilder(FormatWithNumber(label, count));
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\r'), first);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\r'), second);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// The bool selects one of two marker texts written after the optional header. The text is
	/// added as a labelled field only when it is not blank.
	/// </summary>
	public static string FormatBoolean(string text, bool value, string header = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(value ? ProfileHolder.DecodeString("", '\t') : ProfileHolder.DecodeString("", '\t'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\t'), text);
		return stringBuilder.ToString();
	}

	public static string PrefixWhenPresent(string text = "")
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("", '\u0005');
		}
		return ProfileHolder.DecodeString("", '\u0005') + text;
	}

	public static string PrefixOptional(string text = "")
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("", '\u0003');
		}
		return ProfileHolder.DecodeString("", '\u0003') + text;
	}

	public static string PrefixNonBlank(string text = "")
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("", '\u0010');
		}
		return ProfileHolder.DecodeString("", '\u0010') + text;
	}

	/// <summary>
	/// Unlike the field-based formatters, every emitted part ends with a newline. If both inputs
	/// are blank, the result is an empty string.
	/// </summary>
	public static string FormatLines(string text, string line = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		if (!string.IsNullOrWhiteSpace(text))
		{
			stringBuilder.AppendLine(ProfileHolder.DecodeString("", '\u0010') + text);
		}
		if (!string.IsNullOrWhiteSpace(line))
		{
			stringBuilder.AppendLine(line);
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// The null test comes first, so TextUtil.Contains never sees null. A header that lacks the
	/// decoded token gets a header line, when non-empty, and two fixed lines. A header that
	/// contains it is written as-is. text is appended unchecked.
	/// </summary>
	public static string FormatParagraphs(string header, string text)
	{
		StringBuilder stringBuilder = new StringBuilder();
		if (header == null || !TextUtil.Contains(header, ProfileHolder.DecodeString("", '\t')))
		{
			AppendPrefixLine(stringBuilder, header);
			stringBuilder.AppendLine(ProfileHolder.DecodeString("", '\t'));
			stringBuilder.AppendLine(ProfileHolder.DecodeString("", '\t'));
		}
		else
		{
			stringBuilder.AppendLine(header);
		}
		stringBuilder.Append(text);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Picks the value: second when first is blank, first when second is blank, otherwise both
	/// combined with decoded pieces. For example, first "A" and second "" give value "A". A blank
	/// value returns a decoded fallback, followed by text if present. Otherwise the value fills a
	/// decoded format, and non-blank text goes on the next line.
	/// </summary>
	public static string FormatPair(string text, string first, string second = "")
	{
		bool hasText = !string.IsNullOrWhiteSpace(text);
		string value;
		if (string.IsNullOrWhiteSpace(first))
		{
			value = second;
		}
		else if (string.IsNullOrWhiteSpace(second))
		{
			value = first;
		}
		else
		{
			value = first + ProfileHolder.DecodeString("", '\f') + second + ProfileHolder.DecodeString("", '\f');
		}
		if (string.IsNullOrWhiteSpace(value))
		{
			if (hasText)
			{
				return ProfileHolder.DecodeString("", '\f') + text;
			}
			return ProfileHolder.DecodeString("", '\f');
		}
		string caption = string.Format(ProfileHolder.DecodeString("", '\f'), value);
		if (!hasText)
		{
			return caption;
		}
		StringBuilder stringBuilder = new StringBuilder(caption);
		stringBuilder.AppendLine().Append(text);
		return stringBuilder.ToString();
	}

	public static string PrefixIfPresent(string text)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("®ё", '\u0006');
		}
		return ProfileHolder.DecodeString("®ё", '\u0006') + text;
	}

	public static string PrefixWhenFilled(string text)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return ProfileHolder.DecodeString("®ё", '\a');
		}
		return ProfileHolder.DecodeString("®ё", '\a') + text;
	}

	/// <summary>
	/// A null or empty list returns the decoded head alone. Otherwise the items are joined with a
	/// decoded separator. Items are not filtered, and string.Join writes null items as empty.
	/// </summary>
	public static string JoinList(IReadOnlyList<string> items)
	{
		return (items == null || items.Count <= 0) ? ProfileHolder.DecodeString("ё", '\a') : (ProfileHolder.DecodeString("ё", '\a') + string.Join(ProfileHolder.DecodeString(":", '\a'), items));
	}

	/// <summary>
	/// Header line and fixed marker. Non-blank text is added after a decoded piece on the same
	/// line.
	/// </summary>
	public static string FormatTextBlock(string text, string header = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(ProfileHolder.DecodeString("", '\u0002'));
		if (!string.IsNullOrWhiteSpace(text))
		{
			stringBuilder.Append(ProfileHolder.DecodeString("ё", '\u0002') + text);
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Both DateTime values convert implicitly to DateTime?, so FormatDateTime never receives null
	/// here. Each field appears as long as its formatted text is not blank.
	/// </summary>
	public static string FormatDateRange(DateTime start, DateTime end)
	{
		string a = FormatDateTime(start);
		string a2 = FormatDateTime(end);
		StringBuilder stringBuilder = new StringBuilder(ProfileHolder.DecodeString("©бŭŇϦȞѝƒȇΔ[", '\u0004'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\u0004'), a);
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\u0004'), a2);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// A null value gives an empty string, which makes AppendField leave the field out. The date
	/// and time formats are read from AppServices.AnalysisSettings on every call, so a settings
	/// change affects the next call.
	/// </summary>
	private static string FormatDateTime(DateTime? value)
	{
		if (!value.HasValue)
		{
			return string.Empty;
		}
		IAnalysisSettings settings = AppServices.AnalysisSettings;
		string format = settings.DateFormat + ProfileHolder.DecodeString(" ", '\0') + settings.TimeFormat;
		return DateParser.FormatNullableDate(value, format, "", false);
	}

	public static string PrefixWithSpace(string text)
	{
		return ProfileHolder.DecodeString("ё", '\a') + text;
	}

	/// <summary>
	/// Null arguments return a decoded fallback. Entries must not be null, since Count is read
	/// unchecked. The section marker is added only when a name, a priority or at least one entry
	/// exists. Entries follow a blank line. For example, ("a", null) and ("b", 2) give a line "a"
	/// and then a line "b", separator, "2".
	/// </summary>
	public static string FormatChatInfo(ArgumentList arguments)
	{
		if (arguments != null)
		{
			StringBuilder stringBuilder = new StringBuilder(ProfileHolder.DecodeString("ё", '\u0001'));
			string name = arguments.Name;
			int? priority = arguments.Priority;
			IList<Tuple<string, int?>> entries = arguments.Entries;
			if (!string.IsNullOrWhiteSpace(name) || priority.HasValue || entries.Count > 0)
			{
				stringBuilder.Append(ProfileHolder.DecodeString("ё", '\u0001'));
			}
			if (!string.IsNullOrWhiteSpace(name))
			{
				AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\u0001'), name);
			}
			if (priority.HasValue)
			{
				AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\u0001'), TextUtil.ToInvariantString(priority));
			}
			if (entries.Count > 0)
			{
				stringBuilder.AppendLine();
				foreach (Tuple<string, int?> item in entries)
				{
					string item2 = item.Item1;
					int? item3 = item.Item2;
					if (!item3.HasValue)
					{
						stringBuilder.AppendLine().Append(item2);
					}
					else
					{
						AppendField(stringBuilder, item2, TextUtil.ToInvariantString(item3));
					}
				}
				return stringBuilder.ToString();
			}
			return stringBuilder.ToString();
		}
		return ProfileHolder.DecodeString("A@w", '\u0001');
	}

	/// <summary>
	/// No blank check. Null text leaves the prefix alone.
	/// </summary>
	public static string PrefixIndented(string text)
	{
		return ProfileHolder.DecodeString("®`ssLڜӬͽgq", '\u0011') + text;
	}

	/// <summary>
	/// The header goes on its own line right after the head only when it is non-empty. Up to four
	/// fields follow, each skipped when blank.
	/// </summary>
	public static string FormatFields(string first, string second = null, string third = null, string fourth = null, string header = null)
	{
		StringBuilder stringBuilder = new StringBuilder(ProfileHolder.DecodeString("V", '\u0012'));
		if (!string.IsNullOrEmpty(header))
		{
			stringBuilder.AppendLine();
			stringBuilder.Append(header);
		}
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\u0012'), first);
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\u0012'), second);
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\u0012'), third);
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\u0012'), fourth);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// The time is formatted first. Fields are written in the order first, second, value, time,
	/// which differs from the parameter order.
	/// </summary>
	public static string FormatTimestampLine(string value, string first, string second, DateTime? time)
	{
		string ce = FormatDateTime(time);
		StringBuilder stringBuilder = new StringBuilder(ProfileHolder.DecodeString("0", '\u0001'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0001'), first);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0001'), second);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0001'), value);
		AppendField(stringBuilder, ProfileHolder.DecodeString("", '\u0001'), ce);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Header line, when non-empty, followed by a fixed decoded text.
	/// </summary>
	public static string FormatTrimmedLine(string header = null)
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(ProfileHolder.DecodeString("", '\u0005'));
		return stringBuilder.ToString();
	}

	public static string FormatEmptyLine(string header = null)
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.Append(ProfileHolder.DecodeString("", '\u0006'));
		return stringBuilder.ToString();
	}

	/// <summary>
	/// default(DateTime) is treated as "no date", so that exact value is never printed. Each
	/// emitted part ends with a newline.
	/// </summary>
	public static string FormatDateLine(string header, DateTime date = default(DateTime), string text = "")
	{
		StringBuilder stringBuilder = new StringBuilder();
		AppendPrefixLine(stringBuilder, header);
		stringBuilder.AppendLine(ProfileHolder.DecodeString("", '\f'));
		if (date != default(DateTime))
		{
			stringBuilder.AppendLine(ProfileHolder.DecodeString("", '\f') + TextUtil.ToInvariantString(date) + ProfileHolder.DecodeString("", '\f'));
		}
		if (!string.IsNullOrWhiteSpace(text))
		{
			stringBuilder.AppendLine(ProfileHolder.DecodeString("", '\f') + text + ProfileHolder.DecodeString("", '\f'));
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// AppendLine after the head, followed by AppendField's own leading newline, leaves an empty
	/// line between the head and the first non-blank field.
	/// </summary>
	public static string FormatMultipleFields(string first, string second, string third, string fourth, string fifth)
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendLine(ProfileHolder.DecodeString("®", '\a'));
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\a'), first);
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\a'), second);
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\a'), third);
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\a'), fourth);
		AppendField(stringBuilder, ProfileHolder.DecodeString("ё", '\a'), fifth);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// If either part is blank, the other is returned unchanged, even when it is null or
	/// whitespace. Only when both have content are they joined on two lines.
	/// </summary>
	public static string FormatAlternative(string first, string second)
	{
		if (string.IsNullOrWhiteSpace(first))
		{
			return second;
		}
		if (string.IsNullOrWhiteSpace(second))
		{
			return first;
		}
		return new StringBuilder(first).AppendLine().Append(second).ToString();
	}

	/// <summary>
	/// Several profile types can share one messenger type. Any profile not listed returns null, so
	/// callers must handle a missing mapping.
	/// </summary>
	public static MessengerType? MapMessengerType(DataProfileType profileType)
	{
		switch (profileType)
		{
		case DataProfileType.Profile1:
		case DataProfileType.Profile1001:
		case DataProfileType.Profile1019:
			return MessengerType.Messenger5;
		case DataProfileType.Profile3:
		case DataProfileType.Profile4:
		case DataProfileType.Profile1002:
			return MessengerType.Messenger10;
		case DataProfileType.Profile5:
			return MessengerType.Messenger18;
		case DataProfileType.Profile6:
			return MessengerType.Messenger22;
		case DataProfileType.Profile7:
		case DataProfileType.Profile1000:
			return MessengerType.Messenger65;
		case DataProfileType.Profile8:
			return MessengerType.Messenger7;
		case DataProfileType.Profile9:
		case DataProfileType.Profile1006:
			return MessengerType.Messenger12;
		case DataProfileType.Profile10:
			return MessengerType.Messenger17;
		case DataProfileType.Profile11:
			return MessengerType.Messenger9;
		case DataProfileType.Profile12:
		case DataProfileType.Profile1010:
		case DataProfileType.Profile1011:
			return MessengerType.Messenger11;
		case DataProfileType.Profile13:
			return MessengerType.Messenger24;
		case DataProfileType.Profile14:
			return MessengerType.Messenger19;
		case DataProfileType.Profile15:
			return MessengerType.Messenger15;
		case DataProfileType.Profile16:
			return MessengerType.Messenger21;
		case DataProfileType.Profile17:
			return MessengerType.Messenger34;
		case DataProfileType.Profile18:
			return MessengerType.Messenger60;
		case DataProfileType.Profile20:
			return MessengerType.Messenger25;
		case DataProfileType.Profile21:
			return MessengerType.Messenger76;
		case DataProfileType.Profile22:
			return MessengerType.Messenger77;
		case DataProfileType.Profile1004:
		case DataProfileType.Profile1005:
		case DataProfileType.Profile1024:
			return MessengerType.Messenger38;
		case DataProfileType.Profile1007:
			return MessengerType.Messenger1001;
		case DataProfileType.Profile1008:
			return MessengerType.Messenger1002;
		case DataProfileType.Profile1009:
		case DataProfileType.Profile5011:
			return MessengerType.Messenger93;
		case DataProfileType.Profile1012:
			return MessengerType.Messenger1005;
		case DataProfileType.Profile1013:
			return MessengerType.Messenger101;
		case DataProfileType.Profile1014:
			return MessengerType.Messenger13;
		case DataProfileType.Profile1015:
			return MessengerType.Messenger191;
		case DataProfileType.Profile1016:
			return MessengerType.Messenger1;
		case DataProfileType.Profile1017:
			return MessengerType.Messenger1007;
		case DataProfileType.Profile1018:
		case DataProfileType.Profile5012:
			return MessengerType.Messenger106;
		case DataProfileType.Profile1022:
			return MessengerType.Messenger33;
		case DataProfileType.Profile1023:
			return MessengerType.Messenger1010;
		case DataProfileType.Profile1025:
			return MessengerType.Messenger192;
		case DataProfileType.Profile1028:
			return MessengerType.Messenger165;
		case DataProfileType.Profile1029:
			return MessengerType.Messenger1012;
		case DataProfileType.Profile1030:
			return MessengerType.Messenger1013;
		case DataProfileType.Profile1031:
			return MessengerType.Messenger1014;
		case DataProfileType.Profile1032:
			return MessengerType.Messenger1015;
		case DataProfileType.Profile1035:
			return MessengerType.Messenger1016;
		case DataProfileType.Profile1038:
			return MessengerType.Messenger107;
		case DataProfileType.Profile1039:
			return MessengerType.Messenger1019;
		case DataProfileType.Profile1040:
			return MessengerType.Messenger121;
		case DataProfileType.Profile1041:
			return MessengerType.Messenger201;
		case DataProfileType.Profile1042:
		case DataProfileType.Profile5003:
			return MessengerType.Messenger86;
		case DataProfileType.Profile5000:
			return MessengerType.Messenger92;
		case DataProfileType.Profile5001:
			return MessengerType.Messenger91;
		case DataProfileType.Profile5004:
			return MessengerType.Messenger96;
		case DataProfileType.Profile5005:
			return MessengerType.Messenger89;
		case DataProfileType.Profile5006:
			return MessengerType.Messenger88;
		case DataProfileType.Profile5007:
			return MessengerType.Messenger90;
		case DataProfileType.Profile5008:
			return MessengerType.Messenger82;
		case DataProfileType.Profile5009:
			return MessengerType.Messenger110;
		case DataProfileType.Profile5015:
			return MessengerType.Messenger105;
		case DataProfileType.Profile5016:
			return MessengerType.Messenger125;
		case DataProfileType.Profile5019:
			return MessengerType.Messenger208;
		case DataProfileType.Profile6000:
			return MessengerType.Messenger37;
		case DataProfileType.Profile6001:
			return MessengerType.Messenger66;
		case DataProfileType.Profile6002:
			return MessengerType.Messenger44;
		case DataProfileType.Profile6003:
			return MessengerType.Messenger41;
		case DataProfileType.Profile6004:
			return MessengerType.Messenger45;
		case DataProfileType.Profile6005:
			return MessengerType.Messenger71;
		case DataProfileType.Profile6006:
			return MessengerType.Messenger68;
		}
		return null;
	}

	/// <summary>
	/// Only four messenger types map to a kind, two to each of Code2 and Code6. Every other type
	/// returns null.
	/// </summary>
	public static ContentFormat? MapMessengerKind(MessengerType messengerType)
	{
		switch (messengerType)
		{
		case MessengerType.Messenger91:
		case MessengerType.Messenger126:
			return ContentFormat.Code2;
		case MessengerType.Messenger92:
		case MessengerType.Messenger125:
			return ContentFormat.Code6;
		default:
			return null;
		}
	}

	/// <summary>
	/// Blank input gives Code0. Otherwise the extension is lowercased with the current culture,
	/// trimmed and stripped of leading dots before the MIME lookup. For example, " .JPG" becomes
	/// "jpg".
	/// </summary>
	public static ContentFormat ParseKind(string extension)
	{
		if (string.IsNullOrWhiteSpace(extension))
		{
			return ContentFormat.Code0;
		}
		return ParseFileKind(FileExtensions.GetMimeType(extension.ToLower().Trim().TrimStart('.')));
	}

	/// <summary>
	/// The three prefix tests run in order and the first match wins. A MIME type that matches none
	/// falls back to Code1, the generic file kind.
	/// </summary>
	public static ContentFormat ParseFileKind(string mimeType)
	{
		if (TextUtil.StartsWith(mimeType, ProfileHolder.DecodeString("MAD}q{", '\u000e')))
		{
			return ContentFormat.Code3;
		}
		if (TextUtil.StartsWith(mimeType, ProfileHolder.DecodeString("IGx`{", '\u000e')))
		{
			return ContentFormat.Code17;
		}
		if (TextUtil.StartsWith(mimeType, ProfileHolder.DecodeString("Iyd}\u007f", '\u000e')))
		{
			return ContentFormat.Code4;
		}
		return ContentFormat.Code1;
	}

	/// <summary>
	/// Mirrors FormatByConversationKind. Any category other than the three listed maps to Code1.
	/// </summary>
	public static ContentFormat MapConversationKind(ArtifactCategory category)
	{
		if (category == ArtifactCategory.Option1)
		{
			return ContentFormat.Code4;
		}
		if (category == ArtifactCategory.Option5)
		{
			return ContentFormat.Code17;
		}
		if (category == ArtifactCategory.Option15)
		{
			return ContentFormat.Code3;
		}
		return ContentFormat.Code1;
	}

	/// <summary>
	/// A blank file name gives Code0, but a name without an extension gives Code1, so a present but
	/// unclassified file is still counted as a file.
	/// </summary>
	public static ContentFormat ParseExtension(string fileName)
	{
		if (string.IsNullOrWhiteSpace(fileName))
		{
			return ContentFormat.Code0;
		}
		string text = Path.GetExtension(fileName, true);
		if (string.IsNullOrWhiteSpace(text))
		{
			return ContentFormat.Code1;
		}
		return ParseKind(text);
	}

	/// <summary>
	/// The same three kinds that FormatByKind sends to dedicated formatters.
	/// </summary>
	private static bool IsSpecialKind(ContentFormat kind)
	{
		if (kind == ContentFormat.Code3 || kind == ContentFormat.Code4 || kind == ContentFormat.Code17)
		{
			return true;
		}
		return false;
	}

	public static bool IsPrimaryKind(ContentFormat kind)
	{
		if (kind == ContentFormat.Code1)
		{
			return true;
		}
		return IsSpecialKind(kind);
	}

	/// <summary>
	/// Code0 and Code5 count as "no specific kind", so PickKind lets any other kind replace them.
	/// </summary>
	public static bool IsNoneKind(ContentFormat kind)
	{
		if (kind == ContentFormat.Code0 || kind == ContentFormat.Code5)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Merges two kinds. Equal kinds are kept. A "none" current kind yields other. A special
	/// current kind that differs from other collapses to Code1. Any remaining current kind is kept.
	/// The merge is not symmetric: (Code0, Code3) gives Code3, but (Code3, Code0) gives Code1.
	/// </summary>
	public static ContentFormat PickKind(ContentFormat current, ContentFormat other)
	{
		if (other == current)
		{
			return current;
		}
		if (IsNoneKind(current))
		{
			return other;
		}
		if (IsSpecialKind(current))
		{
			return ContentFormat.Code1;
		}
		return current;
	}

	/// <summary>
	/// The int is cast to ContentFormat without validation and tested against the five kind sets
	/// with LINQ Contains. A value found in no set returns null.
	/// </summary>
	public static OverviewType? MapOverviewType(int value)
	{
		ContentFormat ce = (ContentFormat)value;
		if (GetChatKinds().Contains(ce))
		{
			return OverviewType.Chats;
		}
		if (GetFileTransferKinds().Contains(ce))
		{
			return OverviewType.FileTransfers;
		}
		if (GetCallKinds().Contains(ce))
		{
			return OverviewType.Calls;
		}
		if (GetSmsKinds().Contains(ce))
		{
			return OverviewType.Sms;
		}
		if (GetVoiceMailKinds().Contains(ce))
		{
			return OverviewType.VoiceMails;
		}
		return null;
	}
}
