namespace EvidenceCenter.Base.Db
{
    /// <summary>
    /// Outcome of checking or upgrading a case database's schema; only OK needs no further step.
    /// </summary>
    public enum DatabaseUpdateCodes
    {
        OK,
        UpgradeNeeded,
        CaseNewerThanApplication,
        NotPossibleToUpgrade,
        NotPossibleToInit,
        Corrupted,
        CriticalFailure,
    }
}
