/*
 * Returns a nullable flag from a mobile acquisition; true, false and null are all stored as given.
 */
using EvidenceCenter.Base.Acquisition;

namespace EvidenceCenter.ViewDataProvider.Results
{
    public class MobileAcquisitionResult : ReturnedResultBase
    {
        private readonly bool? _result;

        public bool? Result => _result;

        public MobileAcquisitionResult(bool? result)
        {
            _result = result;
        }
    }
}
