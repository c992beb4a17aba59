/*
 * Counts call entries per owner and peer, tallies their ToUin, FromUin, IsSent and DeliveryStatus
 * values, and writes the results to the database in one transaction. Export passes grouped entries
 * to the inherited VisitItemsCounted through five callbacks, which share four local dictionaries
 * and fill the three list fields. IsReady reports whether any of those lists holds data. Persist
 * turns each list into rows through the transaction it is given, so Export must run first for
 * anything to be written.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;

public sealed class ConnectionEvidenceExporter : StoreBase
{
    /// <summary>
    /// Tally rows built by the last callback in Export: one per distinct value of each counted
    /// field for an owner and peer pair. Persist inserts them all in one call.
    /// </summary>
    private readonly IList<MetadataRecord> metadataRecords = new List<MetadataRecord>();

    /// <summary>
    /// Each tuple holds owner id, peer id and count, in that order, and Persist reads Item1 to
    /// Item3 by that position.
    /// </summary>
    private readonly IList<Tuple<int, int, int>> callCounts = new List<Tuple<int, int, int>>();

    /// <summary>
    /// Each tuple holds owner id, peer id, item key and count. The item key sits third here, though
    /// the callback that builds the tuple receives it first.
    /// </summary>
    private readonly IList<Tuple<int, int, int, int>> conversationCounts = new List<Tuple<int, int, int, int>>();

    public void Export(IEnumerable<ICallEntry> entries)
    {
        // These start null and are captured by the callbacks below. The first callback replaces
        // them with empty dictionaries and the last one reads them, so the last callback depends
        // on the first having run before it.
        ConcurrentDictionary<string, int> toUinCounts = null;
        ConcurrentDictionary<string, int> fromUinCounts = null;
        ConcurrentDictionary<IsSentType, int> isSentCounts = null;
        ConcurrentDictionary<FileRole, int> deliveryStatusCounts = null;

        // Entries are grouped by the key from ContainerId, so every entry must be a CallRecord or the
        // cast throws. A null input leaves groups null and hands that null to VisitItemsCounted.
        var groups = entries?.GroupBy(entry => ((CallRecord)entry).ContainerId);

        VisitItemsCounted<ICallEntry>(groups,
              entry =>
              {
                  // Keys are compared case-insensitively under the invariant culture, so "Ab12"
                  // and "AB12" share one count.
                  toUinCounts = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
                  fromUinCounts = new ConcurrentDictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
                  isSentCounts = new ConcurrentDictionary<IsSentType, int>();
                  deliveryStatusCounts = new ConcurrentDictionary<FileRole, int>();
              },
              entry =>
              {
              },
              entry =>
              {
                  // Every entry is cast to IContactConnectionWithDirection, so an entry that does
                  // not implement it throws InvalidCastException.
                  var toUin = ((IContactConnectionWithDirection)entry).ToUin;
                  var fromUin = ((IContactConnectionWithDirection)entry).FromUin;
                  var isSent = ((IContactConnectionWithDirection)entry).IsSent;

                  // Blank or whitespace UINs are not counted, but IsSent and DeliveryStatus are
                  // counted for every entry, so their totals can exceed the UIN totals.
                  if (!string.IsNullOrWhiteSpace(toUin))
                  {
                      StoreBase.CountOccurrences(toUinCounts,
                            toUin);
                  }

                  if (!string.IsNullOrWhiteSpace(fromUin))
                  {
                      StoreBase.CountOccurrences(fromUinCounts,
                            fromUin);
                  }

                  StoreBase.CountOccurrences(isSentCounts,
                        isSent);

                  StoreBase.CountOccurrences(deliveryStatusCounts,
                        entry.DeliveryStatus);
              },
              (itemKey, entry, ownerId, peerId, count) =>
              {
                  // The tuple order is owner, peer, item key, count, matching what Persist reads
                  // back as Item1 to Item4.
                  conversationCounts.Add(new Tuple<int, int, int, int>(ownerId,
                                                                       peerId,
                                                                       itemKey,
                                                                       count));
              },
              (ownerId, peerId, count) =>
              {
                  // One call-count tuple is stored per call to this callback, and the tally
                  // records for the same owner and peer pair follow it.
                  callCounts.Add(new Tuple<int, int, int>(ownerId,
                                                          peerId,
                                                          count));

                  // Each distinct ToUin becomes one record with its count. For example, the UINs
                  // "a", "A" and "b" give two records, with counts 2 and 1.
                  EnumerableExtensions.AddRange(metadataRecords,
                           toUinCounts.Select(pair =>
                           {
                               var record = new MetadataRecord(ownerId,
                                                               peerId,
                                                               "ToUin",
                                                               pair.Key);

                               record.SetCount(pair.Value);
                               record.ArtifactTypeId = 2;

                               return record;
                           }));

                  EnumerableExtensions.AddRange(metadataRecords,
                           fromUinCounts.Select(pair =>
                           {
                               var record = new MetadataRecord(ownerId,
                                                               peerId,
                                                               "FromUin",
                                                               pair.Key);

                               record.SetCount(pair.Value);
                               record.ArtifactTypeId = 2;

                               return record;
                           }));

                  EnumerableExtensions.AddRange(metadataRecords,
                           isSentCounts.Select(pair =>
                           {
                               // Enum keys are stored as the invariant string of their integer
                               // value, so an enum value of 3 is written as "3".
                               var record = new MetadataRecord(ownerId,
                                                               peerId,
                                                               "IsSent",
                                                               TextUtil.ToInvariantString((int)pair.Key));

                               record.SetCount(pair.Value);
                               record.ArtifactTypeId = 2;

                               return record;
                           }));

                  EnumerableExtensions.AddRange(metadataRecords,
                           deliveryStatusCounts.Select(pair =>
                           {
                               var record = new MetadataRecord(ownerId,
                                                               peerId,
                                                               "DeliveryStatus",
                                                               TextUtil.ToInvariantString((int)pair.Key));

                               record.SetCount(pair.Value);
                               record.ArtifactTypeId = 2;

                               return record;
                           }));
              });
    }

    [SpecialName]
    public override bool IsReady()
    {
        // This is true once Export has added anything to any of the three lists.
        return metadataRecords.Any() || callCounts.Any() || conversationCounts.Any();
    }

    public override void Persist(IDatabaseSession session,
                                 IDbTransaction transaction)
    {
        foreach (var callCount in callCounts)
        {
            // For each call count, the Call-type general count for that owner and peer is removed
            // before the overview and profile count are stored under the same transaction.
            GeneralCountRecord.Remove(transaction,
                                      callCount.Item1,
                                      callCount.Item2,
                                      KeyAbstractionType.Call,
                                      callCount.Item3);

            OverviewRecord.StoreOverview(transaction,
                                         callCount.Item1,
                                         callCount.Item2,
                                         OverviewType.Calls,
                                         callCount.Item3);

            ProfileCountRecord.AddRecord(transaction,
                                         callCount.Item1,
                                         callCount.Item2,
                                         callCount.Item3);
        }

        foreach (var conversationCount in conversationCounts)
        {
            var itemKey = conversationCount.Item3;

            // Insert takes the item key before the owner and peer ids, which is why Item3 is
            // passed ahead of Item1 and Item2.
            GeneralCountRecord.Insert(transaction,
                                      itemKey,
                                      conversationCount.Item1,
                                      conversationCount.Item2,
                                      KeyAbstractionType.ConversationId,
                                      conversationCount.Item4);
        }

        // All tally records go in through the session's model helper under the same transaction as
        // the count rows above.
        session.ModelHelper.InsertEnumerableInTransaction(transaction,
                       metadataRecords);
    }
}
