/*
 * Lists four colour presets, whose values jump from 1 to 10 and 20.
 */
namespace Fennetor.Ui.Localization.Helpers
{
    public enum ColorPreset
    {
        Default = 0,
        Dark = 1,
        DefaultBER = 10,
        DefaultN = 20,
    }
}
