using System;

namespace UsersAndRightsDataModel
{
    /// <summary>
    /// Toolbar buttons as flags, so a toolbar state can mask several of them at once.
    /// </summary>
    [Flags]
    public enum ButtonsState
    {
        AddNew = 1,
        LoadCase = 2,
        StartSearch = 4,
        CreateBookmark = 8
    }
}
