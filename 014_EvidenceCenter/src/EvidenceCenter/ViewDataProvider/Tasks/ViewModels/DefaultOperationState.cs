/*
 * Implements IOperationState with a success flag fixed at construction and never changed by this
 * class.
 */
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;

namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
  public class DefaultOperationState : IOperationState
  {
    private bool _isSuccessful;

    public DefaultOperationState(bool isSuccessful)
    {
      _isSuccessful = isSuccessful;
    }
    
    public bool IsSuccessful => _isSuccessful;
  }
}
