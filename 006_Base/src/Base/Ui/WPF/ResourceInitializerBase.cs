/*
 * Loads the application's WPF resources. The constructor stores the logger, the bootstrapper and
 * the persisted colour preset, then records the pack-URI component prefixes for this assembly and
 * for the derived class's assembly. InitializeResources loads the resource files for that preset
 * and calls InitializeSpecificResources so a subclass can add its own. It then loads the
 * preprocessed-names cache and adds an ApplicationLoader carrying the bootstrapper to the
 * application's merged dictionaries. The static prefixes are set only when the bootstrapper given
 * is a BaseBootstrapper.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace Base.Ui.WPF;

using System.Collections.ObjectModel;
using System.Windows;
using Fennetor.Core.Logging;
using Fennetor.Ui.Localization.Helpers;
using EvidenceCenter.Ui.Interface.ItemList;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ResourceManagement;
using Helpers;
using Stylet;
using Stylet.Xaml;

/// <summary>
///     Инициализатор локальных ресурсов.
/// </summary>
public abstract class ResourceInitializerBase : IResourceInitializer {
    /// <summary>
    ///     Логгер.
    /// </summary>
    private static IBasicLogger _logger = null!;

    /// <summary>
    ///     Bootstrapper приложения.
    /// </summary>
    private readonly BaseBootstrapper _bootstrapper;

    /// <summary>
    ///     Текущий выбранный пресет цветов.
    /// </summary>
    private readonly ColorPreset _selectedTheme;

    /// <summary>
    ///     Префикс проекта.
    /// </summary>
    public static string CurrentApplicationUiProjectPrefix { get; private set; } = null!;

    /// <summary>
    ///     Префикс проекта.
    /// </summary>
    public static string BaseWpfProjectPrefix { get; private set; } = null!;

    /// <summary>
    /// Null when no WPF Application exists, and callers use ?. so registration is then skipped.
    /// </summary>
    private Collection<ResourceDictionary> ApplicationResources => Application.Current?.Resources.MergedDictionaries!;

    /// <summary>
    ///     Создаёт инициализатор ресурсов.
    /// </summary>
    protected ResourceInitializerBase(IBootstrapper bootstrapper, IBasicLogger logger, IBasePersistenceProvider? persistenceProvider = null) {
        // The logger is static, so each new instance replaces the one every instance uses.
        _logger = logger;
        // Any bootstrapper that is not a BaseBootstrapper becomes null here, and the constructor
        // then returns before setting the prefixes.
        _bootstrapper = (bootstrapper as BaseBootstrapper)!;
        // With no provider, or no stored theme, the preset falls back to value 0.
        _selectedTheme = (ColorPreset)(persistenceProvider?.Theme ?? 0);

        if (_bootstrapper is null) {
            return;
        }

        SetPrefixes();
    }

    /// <summary>
    ///     Устанавливает префиксы проектов для инициализации.
    /// </summary>
    private void SetPrefixes() {
        // An assembly named Foo gives "Foo;component/", the form WPF pack URIs use to address
        // resources inside an assembly.
        BaseWpfProjectPrefix = typeof(ResourceInitializerBase).Assembly.GetName().Name + ";component/";
        // GetType() returns the runtime subclass, so this prefix names the derived class's
        // assembly, which can differ from the base one.
        CurrentApplicationUiProjectPrefix = GetType().Assembly.GetName().Name + ";component/";
    }

    /// <inheritdoc />
    public void InitializeResources() {
        _logger.Trace("Started application resources initialization");

        ResourceHelper.InitializeResourceFiles(_selectedTheme);

        InitializeSpecificResources();

        _logger.Trace("Initialized application resources");

        // подгрузка для извлечения из кэша
        _ = new PreprocessedNamesHelper();

        // Runs only after all resources are loaded, and hands the bootstrapper to WPF through the
        // merged dictionaries.
        RegisterBootstrapper(_bootstrapper);

        _logger.Trace("Wpf managed application singleton is created");
    }

    private void RegisterBootstrapper(BaseBootstrapper bootstrapper) {
        ApplicationLoader appLoader = new() { Bootstrapper = bootstrapper };
        ApplicationResources?.Add(appLoader);
    }

    /// <summary>
    ///     Инициализация специфических ресурсов приложения.
    /// </summary>
    public virtual void InitializeSpecificResources() {
    }
}
