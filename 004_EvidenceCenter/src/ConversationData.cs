/*
 * Turns contacts' conversations into contact edges and links each connection back to its edge.
 * LoadConversations stamps every conversation with its owner's Id and passes the flat list to
 * CreateEdges. CreateEdges has an ActivityBuilder process and save those connections, has
 * ContactRelations build edge pairs from that builder, and inserts the pairs through the cache
 * filter's model helper. It then sets each edge as the source of the connections held in its
 * statistics. SaveMailEdges separately writes mails' pending edges inside a transaction the caller
 * supplies.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Mail;
using System.Collections.Generic;
using System.Data;
using System.Linq;

public static class ConversationData
{
    private static ITaskLogger Logger => AppServices.ArchiveStore;

    public static void LoadConversations(IReadOnlyCollection<Contact> contacts)
    {
        var conversations = new List<Conversation>();

        if (contacts.Count == 0)
            return;

        foreach (var contact in contacts)
            foreach (var conversation in contact.conversations)
            {
                // The same conversation object is stamped in place, so one listed under two
                // contacts keeps the later contact's Id.
                conversation.ContactId = contact.Id;
                conversations.Add(conversation);
            }

        CreateEdges(conversations, contacts);
    }

    private static IList<ContactEdge> CreateEdgesInm<T>(IEnumerable<T> edges, IList<IContact> contacts) where T : IContactConnection
    {
        ActivityBuilder<T> ind = CreateSearcher(contacts, edges);
        var edgesInfo = new ContactRelations<T>(contacts, ind);

        return edgesInfo.BuildPairs();
    }

    public static void CreateEdges<T>(IEnumerable<T> edges, IEnumerable<IContact> contacts) where T : IContactConnection
    {
        // The contacts are copied to a list once, and that same list is handed to both the
        // searcher and ContactRelations.
        var caseEdges = CreateEdgesInm(edges, contacts.ToList());
        if (caseEdges == null)
            return;

        if (!caseEdges.Any())
            return;

        AppServices.GetCacheFilter().ModelHelper.InsertEnumerable(caseEdges);
        SaveEdgesInDb(caseEdges);
    }

    private static void SaveEdgesInDb(IList<ContactEdge> edges)
    {
        foreach (ContactEdge source in edges)
        {
            // An edge with no relation, or with a relation but no statistics, is traced with its
            // file and folder counts and skipped, so the remaining edges are still linked.
            KeyDescriptor relation = source.GetRelation();
            if (relation == null)
            {
                Logger.Trace("Weight item is empty for the created node: [{0}:{1}]. Data corrupted",
                           new object[] { source.FileCount(), source.FolderCount() });

                continue;
            }

            ContactConnectionStatistics statistics = relation.Data;
            if (statistics == null)
            {
                Logger.Trace("Edge contains no statistics information, but weight is not empty: [{0}:{1}]. Data corrupted",
                           new object[] { source.FileCount(), source.FolderCount() });
                continue;
            }

            foreach (IContactConnection connection in statistics.contactConnections)
                connection.SetSource(source);
        }
    }

    private static ActivityBuilder<T> CreateSearcher<T>(IList<IContact> contacts, IEnumerable<T> edges) where T : IContactConnection
    {
        // A null edges sequence yields no builder, and CreateEdgesInm passes that null on to
        // ContactRelations unchanged.
        if (edges == null)
            return null;

        var ind = new ActivityBuilder<T>(contacts);
        // All edges are fed in before SaveToDatabase is called.
        ind.ProcessAll(edges);
        ind.SaveToDatabase();

        return ind;
    }

    #region Mail conversation
    public static void SaveMailEdges(SqlRepository repository, IDbTransaction transaction, IList<Mail> mails)
    {
        List<ContactEdgeMap> more = new List<ContactEdgeMap>();

        foreach (Mail mail in mails)
        {
            // Each pending edge is paired with its mail, and the mail's list is cleared right
            // away, before the single insert below runs in the caller's transaction.
            more.AddRange(mail.NotStoredEdges.Select(edge => new ContactEdgeMap(edge, mail)));
            mail.NotStoredEdges.Clear();
        }

        repository.InsertEnumerableInTransaction(transaction, more);
    }
    #endregion
}
