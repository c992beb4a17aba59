namespace EvidenceCenter.Base.Acquisition.Mobile.Android
{
    public enum AcquisitionResultStatus
    {
        Aborted,
        Failure,
        Success,
        WithErrors
    }
}
