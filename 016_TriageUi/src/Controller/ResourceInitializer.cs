/*
 * Sets up UI resources for the triage application, passing null as the base's third argument and
 * adding the current project's size resources as its specific step.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;
using Base.Ui.WPF;
using Base.Ui.WPF.Helpers;
using Fennetor.Core.Logging;
using Fennetor.Core;

namespace Triage.Ui.Controller;

public class ResourceInitializer : ResourceInitializerBase
{
    public ResourceInitializer(IBootstrapper bootstrapper, IBasicLogger logger) : base(bootstrapper, logger, null)
    {
    }

    public override void InitializeSpecificResources()
    {
        ResourceHelper.AddCurrentUiProjectSizesResources();
    }
}
