/*
 * Sets up the StyletIoC container for the triage UI. A view manager config is bound first, then
 * the base registrations run, then four modules add their bindings. A trace line is logged once
 * all registrations are done.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Base.Ui.WPF;
using Base.Ui.WPF.ViewModel;
using EvidenceCenter.Ui.Interface;
using Stylet;
using StyletIoC;
using Triage.Ui.Controller.DiModules;

namespace Triage.Ui
{
    public class Bootstrapper : BaseBootstrapper
    {
        protected override void ConfigureIoC(IStyletIoCBuilder builder)
        {
            // Views are created with Activator.CreateInstance. Stylet looks for them in three
            // assemblies: this one, the launcher's, and the one holding ShellViewModel.
            ViewManagerConfig viewManagerConfig = new ViewManagerConfig
            {
                ViewFactory = Activator.CreateInstance,
                ViewAssemblies = new List<Assembly>
                    {
                        this.GetType().Assembly, Assembly.GetAssembly(typeof(EvidenceCenter.Launcher.Bootstrapper)),
                        typeof(ShellViewModel).Assembly
                    }
            };
            builder.Bind<ViewManagerConfig>().ToInstance(viewManagerConfig);

            base.ConfigureIoC(builder);

            // These modules register after the base bindings, each adding its own set.
            builder.AddModule(new ServiceModule());
            builder.AddModule(new AbstractFactoriesModule());
            builder.AddModule(new ConcreteFactoriesModule());
            builder.AddModule(new ModelsModule());

            EvidenceCenterGui.Get().Logger.Trace("Container registered dependencies");
        }
    }
}
