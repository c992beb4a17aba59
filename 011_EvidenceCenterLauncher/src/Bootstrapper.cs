/*
 * Configures the Stylet application with RootViewModel as its root view model. When the container
 * is built, it first applies the current culture resources and then registers the view-model and
 * factory modules. The constructor keeps the most recently built instance in a static field, so
 * other code can reach the container through it.
 */
using EvidenceCenter.Launcher.DiModules;
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Launcher.ViewModel;
using StyletIoC;

namespace EvidenceCenter.Launcher
{
	public class Bootstrapper : Stylet.Bootstrapper<RootViewModel>
	{
		public static Bootstrapper Instance { get; private set; }

		public IContainer GetContainer { get { return Container; } }

		public Bootstrapper()
		{
			Instance = this;
		}

		protected override void ConfigureIoC(IStyletIoCBuilder builder)
		{
			// Culture resources are set before any binding, so view models resolved later pick up
			// the chosen culture.
			CultureHelper.SetCurrentResources();
			BindLauncherViewModels(builder);
		}

		public static void BindLauncherViewModels(IStyletIoCBuilder builder)
		{
			builder.AddModules(new ViewModelModule(), new FactoryModule());
		}
	}
}
