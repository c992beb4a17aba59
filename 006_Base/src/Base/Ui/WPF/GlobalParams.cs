/*
 * Fixed window flags; both properties always return true.
 */
namespace Base.Ui.WPF;

public static class GlobalParams
{
    public static bool EnableResize => true;

    public static bool ChangeSizeOnHotKeys => true;
}
