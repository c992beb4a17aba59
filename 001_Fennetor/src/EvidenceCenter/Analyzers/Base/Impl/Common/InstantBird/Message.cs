/*
 * Holds one chat message record as plain fields behind pass-through properties with no validation
 * or parsing, so date stays a raw string and flags stays null until a list is assigned.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Analyzers.Base.Impl.Common.InstantBird
{
	[Serializable]
	public class Message
	{
		private string dateValue;

		private string whoValue;

		private string textValue;

		private IList<string> flagsValue;

		private string aliasValue;

		/// <summary>
		/// Skipped by runtime serialization, so a deserialized copy has this null; no property
		/// exposes it.
		/// </summary>
		[NonSerialized]
		internal string transientValue;

		public string date
		{
			get
			{
				return dateValue;
			}
			set
			{
				dateValue = value;
			}
		}

		public string who
		{
			get
			{
				return whoValue;
			}
			set
			{
				whoValue = value;
			}
		}

		public string text
		{
			get
			{
				return textValue;
			}
			set
			{
				textValue = value;
			}
		}

		public IList<string> flags
		{
			get
			{
				return flagsValue;
			}
			set
			{
				flagsValue = value;
			}
		}

		public string alias
		{
			get
			{
				return aliasValue;
			}
			set
			{
				aliasValue = value;
			}
		}
	}
}
