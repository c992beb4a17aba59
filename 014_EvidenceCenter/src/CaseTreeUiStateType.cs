/// <summary>
/// Distinguishes two kinds of case tree UI state: a filter, or options to store.
/// </summary>
public enum CaseTreeUiStateType
{
  Filter = 0,
  OptionsToStore = 1,
}
