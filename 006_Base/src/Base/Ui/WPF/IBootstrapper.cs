namespace Base.Ui.WPF
{
    /// <summary>
    /// The application's bootstrapper as handed to the resource initializer, which registers it
    /// with Stylet once resources are loaded.
    /// </summary>
    public interface IBootstrapper
    {
    }
}
