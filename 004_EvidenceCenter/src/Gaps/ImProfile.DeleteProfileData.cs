using EvidenceCenter.Base;

public partial class ImProfile
{
    /// <summary>
    /// Removes the profile's conversations and contacts, the files attached to them and its
    /// geolocation rows in one transaction, then the data the base class deletes.
    /// </summary>
    private void DeleteProfileData(IProgressSink taskProgressHolder)
    {
        ReportProgress(taskProgressHolder, "DeletingProfileHistory", 0);
        IDatabaseSession session = AppServices.GetPrimaryFilter();
        SqlExpressionBuilder builder = session.SqlExpression;
        string profileCondition = builder.Equal("ProfileId", Id, null);
        RelatedRecordWriter relatedRecords = new RelatedRecordWriter
        {
            writer = session.ModelHelper,
            SqlClause = builder,
            profile = this,
            conversationId = "SELECT Id FROM Conversation WHERE " + profileCondition,
            contactId = "SELECT Id FROM Contact WHERE " + profileCondition,
            contactKey = profileCondition
        };
        session.RunWithTransaction(relatedRecords.WriteRecords);
        ReportProgress(taskProgressHolder, "DeletingProfileHistory", 100);
        base.DeleteAllData(taskProgressHolder);
    }
}
