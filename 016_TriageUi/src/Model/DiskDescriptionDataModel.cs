/*
 * Extends the wizard's disk description with a check state that notifies bindings, a file system
 * name, an empty Type, and a tooltip that ends with the formatted size.
 */
using System.Text;
using Fennetor.Extensions;
using EvidenceCenter.Ui.Helpers;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;

namespace Triage.Ui.Model;

public class DiskDescriptionDataModel : EvidenceCenter.ViewDataProvider.AddDataSourceWizard.DiskDescriptionDataModel
{
    private bool _isChecked;
    public DiskDescriptionDataModel(SelectionPageDataType dataType) : base(dataType)
    {
    }

    /// <summary>
    /// Starts from the helper's tooltip without size and appends FormattedMeasure under the
    /// localized Size label.
    /// </summary>
    public override StringBuilder ToolTip => DiskSpaceUiHelper.ToolTipWithoutSize(this).AppendLine(FormattedMeasure, Locale.PropertiesTerms.Size);

    public bool IsChecked
    {
        get => _isChecked;
        set => SetAndNotify(ref _isChecked, value);
    }

    public override string Type => string.Empty;
    public string FileSystem { get; set; }
}
