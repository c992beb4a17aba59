/*
 * A criterion bounded by a minimum and a maximum size, both held as longs.
 */
namespace EvidenceCenter.DataModel.SimpleFilters.Base
{
  public interface ISizeRangeCriterion : IAtomicCriterion
  {
    long Min { get; set; }

    long Max { get; set; }
  }
}
