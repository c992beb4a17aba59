/*
 * Walks registry key trees and buffers count rows, then writes them in one transaction.
 * CollectRoots records a row for each key that has items, plus a row for every ancestor of that
 * key. It recurses into child lists, and each non-empty list adds its own profile total row.
 * Persist turns key rows into item-count and overview records, and turns total rows into
 * profile-count records. IsReady is true once either buffer holds a row.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;

internal sealed class KeyTreeExporter : StoreBase
{
    /// <summary>
    /// Each tuple holds disk id, profile id, key id, direct item count, propagated count,
    /// descriptor and software, and Persist reads them by position.
    /// </summary>
    private readonly System.Collections.Generic.IList<System.Tuple<int, int, int, int, int, int, int>> _keyRecords =
        new System.Collections.Generic.List<System.Tuple<int, int, int, int, int, int, int>>();

    /// <summary>
    /// Each tuple holds disk id, profile id and the item total of one sibling list.
    /// </summary>
    private readonly System.Collections.Generic.IList<System.Tuple<int, int, int>> _profileTotals =
        new System.Collections.Generic.List<System.Tuple<int, int, int>>();

    /// <summary>
    /// Climbs the parent chain until it reaches null, adding a row with direct count 0 and the
    /// descendant's count. For key K with 3 items under P under R, the rows are (K,3,3), (P,0,3)
    /// and (R,0,3). An ancestor gets one row per descendant with items, and these rows are not
    /// merged.
    /// </summary>
    private void AddParentRecords(IRegistryKey key, int diskId, int profileId, int count)
    {
        if (key == null)
        {
            return;
        }

        _keyRecords.Add(
            new System.Tuple<int, int, int, int, int, int, int>(
                diskId, profileId, key.Id, 0, count, (int)key.Descriptor(), (int)((ISoftwareInfo)key).Software()
            )
        );

        AddParentRecords(key.Parent(), diskId, profileId, count);
    }

    public void CollectRoots(IEnumerable<IRegistryKey> keys)
    {
        if (keys == null)
        {
            return;
        }

        using (var enumerator = keys.GetEnumerator())
        {
            if (!enumerator.MoveNext())
            {
                return;
            }

            // The first key's profile supplies the disk and profile ids for every key in this
            // list. If that profile is null, the whole list and its subtrees are skipped.
            var profile = enumerator.Current.Profile();

            if (profile == null)
            {
                return;
            }

            var profileId = ((IKeyAbstraction)profile).Id;
            var diskId = profile.DiskId;
            // Sums only this sibling list's items; children add to their own total in the
            // recursive call.
            var total = 0;

            do
            {
                var key = enumerator.Current;
                var items = key.ReadOnlyItems();

                if (items != null)
                {
                    var count = items.Count;
                    total += count;

                    if (count > 0)
                    {
                        _keyRecords.Add(
                            new System.Tuple<int, int, int, int, int, int, int>(
                                diskId, profileId, key.Id, count, count, (int)key.Descriptor(), (int)((ISoftwareInfo)key).Software()
                            )
                        );

                        AddParentRecords(key.Parent(), diskId, profileId, count);
                    }
                }

                // Recursion runs even when a key has no items, so deeper keys with items are still
                // found.
                CollectRoots((IEnumerable<IRegistryKey>)key.ReadOnlyChildren());
            }
            while (enumerator.MoveNext());

            _profileTotals.Add(new System.Tuple<int, int, int>(diskId, profileId, total));
        }
    }

    /// <inheritdoc />
    public override bool IsReady() => _keyRecords.Any() || _profileTotals.Any();

    /// <inheritdoc />
    public override void Persist(IDatabaseSession session, IDbTransaction transaction)
    {
        foreach (var row in _keyRecords)
        {
            var count = row.Item4;

            ItemCountRecord.InsertRecord(transaction, row.Item1, row.Item2, row.Item3, count, row.Item5);
            OverviewRecord.SaveOverview(transaction, row.Item1, row.Item2, row.Item6, count, row.Item7, row.Item5);

            // Ancestor rows have direct count 0, so only keys that hold items get a Registries
            // overview.
            if (count > 0)
            {
                OverviewRecord.StoreOverview(transaction, row.Item1, row.Item2, OverviewType.Registries, count);
            }
        }

        foreach (var row in _profileTotals)
        {
            ProfileCountRecord.AddRecord(transaction, row.Item1, row.Item2, row.Item3);
        }
    }
}
