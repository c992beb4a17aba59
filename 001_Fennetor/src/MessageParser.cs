/*
 * Turns the raw bytes of a chat log into ChatMessage records by decoding them as UTF-8 and
 * matching each record with a regular expression. ParseFile reads the file and passes the bytes to
 * Parse, which yields one message per match as the caller enumerates. A record matches only when
 * its five tags appear in a fixed order, each separated by CRLF and a tab; text outside matches is
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public static class MessageParser
{
	public class ChatMessage
	{
		private bool incoming;

		private string message;

		private string peerId;

		private DateTime time;

		private string displayName;

		public bool Incoming
		{
			get
			{
				return incoming;
			}
			set
			{
				incoming = value;
			}
		}

		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}

		public string PeerId
		{
			get
			{
				return peerId;
			}
			set
			{
				peerId = value;
			}
		}

		public DateTime Time
		{
			get
			{
				return time;
			}
			set
			{
				time = value;
			}
		}

		public string DisplayName
		{
			get
			{
				return displayName;
			}
			set
			{
				displayName = value;
			}
		}
	}

	private const string RecordPattern = "\\<incoming\\>(?<incoming>.+?)\\</incoming\\>\\r\\n\\t\\<peer_id\\>(?<peer_id>.+?)\\</peer_id\\>\\r\\n\\t\\<display_name\\>(?<display_name>.+?)\\</display_name\\>\\r\\n\\t\\<time\\>(?<time>\\w+)\\</time\\>\\r\\n\\t\\<message\\>(?<message>.+?)\\</message\\>";

	private const string TimeGroup = "${time}";

	private const string IncomingGroup = "${incoming}";

	private const string MessageGroup = "${message}";

	private const string DisplayNameGroup = "${display_name}";

	private const string PeerIdGroup = "${peer_id}";

	private const string IncomingValue = "yes";

	public static IEnumerable<ChatMessage> ParseFile(Fennetor.IO.FileInfo file)
	{
		// The file is read at once, but decoding and matching wait until the result is enumerated.
		return Parse(Fennetor.IO.File.ReadAllBytes(file));
	}

	public static IEnumerable<ChatMessage> Parse(byte[] bytes)
	{
		string input = System.Text.Encoding.UTF8.GetString(bytes);
		// Singleline lets a message span lines; each lazy group stops at its first closing tag.
		Regex regex = new Regex("<incoming>(?<incoming>.+?)</incoming>\\r\\n\\t<peer_id>(?<peer_id>.+?)</peer_id>\\r\\n\\t<display_name>(?<display_name>.+?)</display_name>\\r\\n\\t<time>(?<time>\\w+)</time>\\r\\n\\t<message>(?<message>.+?)</message>", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
		foreach (Match item in regex.Matches(input))
		{
			int time = 0;
			// A time that does not fit an int, such as abc or 9999999999, leaves time at 0.
			int.TryParse(item.Result("${time}"), out time);
			// Incoming is true only for yes in any letter case.
			yield return new ChatMessage
			{
				PeerId = item.Result("${peer_id}"),
				Incoming = string.Equals(item.Result("${incoming}"), "yes", StringComparison.InvariantCultureIgnoreCase),
				DisplayName = item.Result("${display_name}"),
				Message = item.Result("${message}"),
				Time = DateParser.FromSecondsSinceOrigin(time)
			};
		}
	}
}
