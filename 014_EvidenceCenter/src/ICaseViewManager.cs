/*
 * Manages the case tree view. It raises events asking listeners to update the tree, clear it or
 * supply its UI state, and it signals when an update starts and finishes. It also saves UI
 * settings, exposes performance data and can rebuild the whole tree.
 */
using System;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

public interface ICaseViewManager : IMessageHandlingView
{
  event EventHandler<CaseTreeUpdateArgs> UpdateRequired;
  event EventHandler ClearRequired;
  event EventHandler<CaseTreeGetUiStateArgs> CaseTreeUiStateRequired;

  event EventHandler UpdateStarted;
  event EventHandler UpdateFinished;

  void SaveUiSettings();
  void SaveUiSettings(bool isTreeSelected);

  CaseExplorerPerformanceData PerformanceData { get; }
  void RedoTheWholeTree();
}
