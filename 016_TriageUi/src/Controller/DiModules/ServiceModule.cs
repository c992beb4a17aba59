/*
 * Registers the shared services: icon resources, the window manager and model validation.
 */
using EvidenceCenter.Launcher.ViewModel.Validation;
using EvidenceCenter.ViewDataProvider.Interfaces;
using StyletIoC;
using Triage.Ui.Helpers;
using IResourceManager = Base.Ui.WPF.IResourceManager;

namespace Triage.Ui.Controller.DiModules;

    internal class ServiceModule : StyletIoCModule
    {
        protected override void Load()
        {
            Bind<IResourceManager>().To<ResourceManager>();
            // One window manager instance is kept for the container's lifetime.
            Bind<IEnhancedWindowManager>().To<EnhancedWindowManager>().InSingletonScope();
            // Open generic binding: any IModelValidator<T> resolves to FluentModelValidator<T> of
            // the same T.
            Bind(typeof(Stylet.IModelValidator<>)).To(typeof(FluentModelValidator<>)); 
        }
    }
