using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Mail;

using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// Links a mail to a contact edge (the sender/recipient pair it is counted under): one row per
/// edge the mail was counted on.
/// </summary>
public class ContactEdgeMap : EntityBase<ContactEdgeMap>
{
    public int EdgeId
    {
        get;
        set;
    }

    public int MailId
    {
        get;
        set;
    }

    public override string TableName
    {
        get { return "ContactEdgeMap"; }
    }

    public override DbGroup DbGroup
    {
        get { return DbGroup.Main; }
    }

    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        return new[] { "EdgeId", "MailId" };
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return new object[] { EdgeId, MailId };
    }

    [Obsolete("Used only by ORM")]
    public ContactEdgeMap()
    {
    }

    public ContactEdgeMap(IIndexCounters edge, Mail mail)
    {
        EdgeId = edge.Id;
        MailId = mail.Id;
    }

    protected override ContactEdgeMap InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        EdgeId = reader.GetInt("EdgeId");
        MailId = reader.GetInt("MailId");

        return this;
    }
}
