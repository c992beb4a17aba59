using System;

namespace EvidenceCenter.CarverEngine.Analyzers
{
	/// <summary>
	/// A class which represents options which
	/// will be used by the hex editor while performing
	/// a next/previous search.
	/// </summary>
	[Serializable]
	public class FindHexOptions
	{
		/// <summary>
		/// Starts false and only changes when a caller sets IsValid; Text and Hex do not update it.
		/// </summary>
		bool isValid = false;
		bool matchCase;
		string _text;
		byte[] bHex;
		FindType findType;
		[NonSerialized]
		internal string TransientNote;
		#region Props

		/// <summary>
		/// Indicates whether the search options are
		/// set correctly
		/// </summary>
		public bool IsValid
		{
			set { isValid = value; }
			get { return isValid; }
		}
		/// <summary>
		/// Indicates whether searching Text is case sensitive.
		/// This property does nothing to the hex seaching string.
		/// </summary>
		public bool MatchCase
		{
			// Changing the case setting runs the same check as changing the text.
			set { matchCase = value; ValidateText(); }
			get { return matchCase; }
		}
		/// <summary>
		/// Indicates string which will be searching
		/// </summary>
		public string Text
		{
			// Every assignment, including null, goes through ValidateText.
			set { _text = value; ValidateText(); }
			get { return _text; }
		}
		/// <summary>
		/// INdicates array of bytes next/previous searching.
		/// </summary>
		public byte[] Hex
		{
			// The byte array is kept as given, with no check; IsValid is not updated here.
			set { bHex = value; }
			get { return bHex; }
		}
		/// <summary>
		/// Indicates whether to search by text or by Hex array
		/// </summary>
		public FindType Type
		{
			get { return findType; }
			set
			{
				findType = value;
			}
		}

		#endregion
		private void ValidateText()
		{
			if (Text == null)
			{
				_ = string.Empty;
				return;
			}

			_ = Text;
		}
	}
}
