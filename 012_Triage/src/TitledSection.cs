/*
 * Report part that yields a single chunk, on the first HasNextChunk call, carrying a fixed title
 * and subtitle.
 */
using EvidenceCenter.Ui.WPF.Localization.Locale;

public class TitledSection : ReportPart
{
    private readonly string title;

    private readonly string subtitle;

    private bool first = true;

    /// <summary>
    /// Default form: no title, and the localized report-information term as subtitle.
    /// </summary>
    public TitledSection()
        : this((string)null, PropertiesTerms.ReportInformation)
    {
    }

    public TitledSection(string title, string subtitle)
    {
        this.title = title;
        this.subtitle = subtitle;
    }

    protected override bool HasNextChunk(ExportItemList items)
    {
        if (first)
        {
            first = false;
            return true;
        }
        // Every later call returns false; only Prepare can mark the part pending again.
        return false;
    }

    protected override string Title(ExportItemList items)
    {
        return title;
    }

    protected override string Subtitle(ExportItemList items)
    {
        return subtitle;
    }
}
