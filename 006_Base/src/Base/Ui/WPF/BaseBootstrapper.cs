using System.Collections.Generic;
using Base.Ui.WPF.Managers;
using Base.Ui.WPF.ViewModel;
using EvidenceCenter.ViewDataProvider.Interfaces;
using Stylet;
using StyletIoC;

namespace Base.Ui.WPF
{
    /// <summary>
    /// - Basic generic bootstrapper
    /// - Instantiates main window on startup
    /// </summary>
    public abstract class BaseBootstrapper : Bootstrapper<ShellViewModel>, IBootstrapper
    {
        /// <summary>
        /// Filled only by IncludeAdditionalDIModule; read once when ConfigureIoC builds the
        /// container, so later additions are ignored.
        /// </summary>
        private readonly List<StyletIoCModule> _additionalModules = new List<StyletIoCModule>();

        protected BaseBootstrapper()
        {
            // Each construction overwrites the static reference, so the most recently created
            // bootstrapper is the one DependencyInjectionHelper resolves from.
            Instance = this;
        }

        public static BaseBootstrapper Instance { get; private set; }

        public IContainer GetContainer => base.Container;

        /// <summary>
        /// Call the method BEFORE initialization of injected container.
        /// Included modules was captured during the container initialization, so 
        /// if module was registered after initialization, it will not be added to 
        /// container
        /// </summary>
        /// <param name="module">Defines bindings for injected instances</param>
        public void IncludeAdditionalDIModule(StyletIoCModule module) =>
            _additionalModules.Add(module);

        protected override void ConfigureIoC(IStyletIoCBuilder builder)
        {
            base.ConfigureIoC(builder);
            builder.AddModule(new ServiceModule());
            builder.AddModule(new AbstractFactoriesModule());
            builder.AddModule(new ConcreteFactoriesModule());
            builder.AddModule(new ModelsModule());
            // Added last, after the built-in modules, so an empty list still leaves the standard
            // bindings in place.
            builder.AddModules(_additionalModules.ToArray());
        }
    }
}
