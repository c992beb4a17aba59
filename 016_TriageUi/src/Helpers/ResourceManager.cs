/*
 * Resolves icons by name from one static IcoAndImageResources built over the shared icon
 * resources. Size rescaling does nothing and always reports success.
 */
using System.Windows.Media;
using EvidenceCenter.Ui.Helpers;
using Base.Ui.WPF.Helpers;

namespace Triage.Ui.Helpers;

internal class ResourceManager : global::Base.Ui.WPF.IResourceManager
{
    private static readonly IcoAndImageResources _icoAndImageResources = new(() => ResourceHelper.IconResources);

    public static ImageSource GetImageSource(string iconName)
    {
        return _icoAndImageResources.GetIcon(iconName);
    }

    public bool UpdateXamlSizeValues(double factor)
    {
        return true;
    }
}
