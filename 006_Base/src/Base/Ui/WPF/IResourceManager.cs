/*
 * Rescales XAML size resources by the given factor and reports the outcome as a bool.
 */
namespace Base.Ui.WPF
{
    public interface IResourceManager
    {
        bool UpdateXamlSizeValues(double factor);
    }
}
