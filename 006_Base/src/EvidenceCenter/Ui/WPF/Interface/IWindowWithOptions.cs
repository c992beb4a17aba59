using EvidenceCenter.Base.UI.Options;

namespace EvidenceCenter.Ui.WPF.Interface
{
    /// <summary>
    /// A window view model that keeps its window placement between runs; a null result from
    /// LoadWindowOptions means no saved placement.
    /// </summary>
    public interface IWindowWithOptions
    {
        BaseWindowOptions LoadWindowOptions();
        void SaveWindowOptions(BaseWindowOptions options);
    }
}
