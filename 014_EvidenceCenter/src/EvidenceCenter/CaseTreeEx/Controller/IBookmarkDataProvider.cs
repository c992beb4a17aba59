/*
 * Passed to IBookmarkManager's AddItemsToBookmark and CreateNewBookmark, this supplies the key
 * abstractions to bookmark, their count, and the cancellation and progress objects for the
 * operation.
 */
using System.Collections.Generic;

namespace EvidenceCenter.CaseTreeEx.Controller
{
  public interface IBookmarkDataProvider
  {
    IEnumerable<IKeyAbstraction> KeyAbstractionsToBookmark { get; }
    ICancelable Cancelable { get; }
    IProgress Progress { get; }
    int ItemsCount { get; }   
  }
}
