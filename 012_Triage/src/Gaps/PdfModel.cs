namespace Fennetor.Triage.Reports.Pdf
{
	/// <summary>
	/// One text paragraph of the PDF report: its text, font, alignment and an optional link target.
	/// </summary>
	internal class Document : CellBase
	{
		public Document(string title)
		{
			Title = title;
		}

		public string Title { get; set; }

		public LineStyle Info { get; set; } = new LineStyle();

		public AlignmentSettings Annotations { get; set; } = new AlignmentSettings();

		/// <summary>
		/// The link the paragraph opens; null for plain text.
		/// </summary>
		public NamedValue Owner { get; set; }

		/// <summary>
		/// A paragraph added to a cell takes on the cell's alignment through this.
		/// </summary>
		public override AlignmentSettings GetParent()
		{
			return Annotations;
		}
	}

	/// <summary>
	/// The report's contents page: its header band, its heading and the fonts of heading and entries.
	/// </summary>
	internal class Record
	{
		public SessionState Session { get; set; }

		public string Label { get; set; }

		public LineStyle Created { get; set; }

		public LineStyle Modified { get; set; }
	}
}
