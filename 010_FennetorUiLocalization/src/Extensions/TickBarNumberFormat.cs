/*
 * Lists three ways to format tick-bar numbers, with fixed values 0 to 2.
 */
namespace Fennetor.Ui.Localization.Extensions
{
    public enum TickBarNumberFormat
    {
        NoFormat = 0,
        Percentage = 1,
        CountWithAll = 2
    }
}
