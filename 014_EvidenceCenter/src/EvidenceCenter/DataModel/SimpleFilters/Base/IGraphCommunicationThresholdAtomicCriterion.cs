/*
 * A criterion that carries a single integer threshold for graph communications.
 */
namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public interface IGraphCommunicationThresholdAtomicCriterion : IAtomicCriterion
  {
    int ThresholdValue { get; set; }
  }
}
