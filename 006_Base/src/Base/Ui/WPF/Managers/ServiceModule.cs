using EvidenceCenter.Ui.WPF.View.Managers;
using EvidenceCenter.ViewDataProvider.Interfaces;
using StyletIoC;

namespace Base.Ui.WPF.Managers;

/// <summary>
/// Services of the WPF base: the window manager that view models use to open windows and
/// dialogs, passed through to Stylet's.
/// </summary>
internal class ServiceModule : StyletIoCModule
{
    protected override void Load()
    {
        Bind<IWindowManager>().To<WindowManagerProxy>();
    }
}
