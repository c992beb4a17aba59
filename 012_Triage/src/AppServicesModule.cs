/*
 * Registers the application's services with StyletIoC when the container calls Load. Bindings
 * marked InSingletonScope give one shared object per registration. The TaskLogger is registered
 * only under the key "AppLogger", and ConfigurationProvider and LoggerProvider ask for it by that
 * key in their constructors.
 */
using Base.ViewDataProvider.Options;
using Base.ViewDataProvider.Interfaces;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.Interface.ItemList;
using EvidenceCenter.ViewDataProvider.Interfaces;
using Fennetor.Triage.App;
using StyletIoC;
using Triage.Ui.Controller;

/// <summary>
/// The constructor builds the logger adapter once, so every resolve of ILogger gets that same
/// object and the logger passed in.
/// </summary>
public class AppServicesModule : StyletIoCModule {
	private readonly TaskLogger logger;
	private readonly Fennetor.Core.Logging.ILogger viewDataCache;

	public AppServicesModule(TaskLogger logger) {
		this.logger = logger;
		viewDataCache = new BasicLoggerAdapter(logger);
	}
	protected override void Load() {
		// Every ILogger request gets the adapter built in the constructor.
		Bind<Fennetor.Core.Logging.ILogger>().ToInstance(viewDataCache);
		Bind<IOptionsSaver>().To<OptionsPersister>().InSingletonScope();
		// Because of And, both interfaces resolve to the same single AppSettings object.
		Bind<IPersistenceProvider>().And<IBasePersistenceProvider>().To<AppSettings>().InSingletonScope();
		Bind<IUiApplicationController>().And<IBaseUiApplicationController>().To<MainUiController>().InSingletonScope();

		Bind<IApplicationViewFactory>().To<TriageApplicationViewFactory>().InSingletonScope();
		// The key must match the Inject(Key = "AppLogger") attributes exactly, or those
		// constructors will not receive this logger.
		Bind<TaskLogger>().ToInstance(logger).WithKey("AppLogger");
		Bind<ICancellationTokenSource>().To<CallbackCancellationTokenSource>().InSingletonScope();
		Bind<ITriageProfileSearcherFactory>().To<ContextFactory>();
		Bind<ConfigurationContract>().To<ConfigurationProvider>().InSingletonScope();
		Bind<IExportSource>().To<TriageExporter>();
		// StyletIoC generates the implementation of this factory interface itself.
		Bind<IDataExporterFactory>().ToAbstractFactory();
		Bind<ITriageProfileSearchersManagerFactory>().And<IProfileSearchersManagerFactory>().To<LoggerProvider>();
	}
}
