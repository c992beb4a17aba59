/*
 * Registers no bindings; Load is empty, so loading this module changes nothing.
 */
using StyletIoC;

namespace Base.Ui.WPF.Managers;

internal class ConcreteFactoriesModule : StyletIoCModule
{
    protected override void Load()
    {
    }
}
