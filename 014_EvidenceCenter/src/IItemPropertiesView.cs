/// <summary> View interface for "File Properties" tab </summary>
public interface IItemPropertiesView : IMessageHandlingView
{
  /// <summary>
  /// Clears the view, in contrast to ShowItem, which loads one.
  /// </summary>
  void Reset();

  /// <summary>
  /// Load properties of selected item(s)
  /// </summary>
  void ShowItem(IItemProperties properties);
}
