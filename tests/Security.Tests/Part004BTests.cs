using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

// Part 004, files M-Z: the record stores, task manager, search and carving pieces of that range.
public class Part004BTests {
    // An artifact as the stores see it: fc() is its disk id, tz() its profile id.
    sealed class Item : IOrderedItem {
        public int Disk;
        public int ProfileId;
        public int Group;
        public int tz() => ProfileId;
        public void f5(int id) => ProfileId = id;
        public int fc() => Disk;
        public void fj(int id) => Disk = id;
    }

    // The grouping walk every StoreBase writer runs its buffered artifacts through.
    sealed class GroupWalk : StoreBase {
        public readonly List<string> Calls = new List<string>();
        public override bool IsReady() => Calls.Count > 0;
        public override void Persist(IDatabaseSession session, IDbTransaction transaction) { }

        public void Walk(IEnumerable<Item> items) {
            VisitItemsCounted(
                items?.GroupBy(i => i.Group),
                first => Calls.Add("start"),
                first => Calls.Add("group " + first.Group),
                item => Calls.Add("item"),
                (key, first, disk, profile, count) => Calls.Add($"end {key}: {count} items, disk {disk}, profile {profile}"),
                (disk, profile, total) => Calls.Add($"done: {total} items, disk {disk}, profile {profile}"));
        }
    }

    [Fact]
    public void StoreGroupWalkCountsEachGroupAndTheRunningTotal() {
        var walk = new GroupWalk();
        walk.Walk(new[] {
            new Item { Disk = 4, ProfileId = 9, Group = 1 },
            new Item { Disk = 5, ProfileId = 8, Group = 1 },
            new Item { Disk = 5, ProfileId = 8, Group = 1 },
            new Item { Disk = 6, ProfileId = 7, Group = 2 },
            new Item { Disk = 6, ProfileId = 7, Group = 2 },
        });

        // Disk and profile come from the very first item only; each group end sees its own count.
        Assert.Equal(new[] {
            "start",
            "group 1", "item", "item", "item", "end 1: 3 items, disk 4, profile 9",
            "group 2", "item", "item", "end 2: 2 items, disk 4, profile 9",
            "done: 5 items, disk 4, profile 9",
        }, walk.Calls);
        Assert.True(walk.IsReady());
    }

    [Fact]
    public void StoreGroupWalkCallsNothingForNoItems() {
        var walk = new GroupWalk();
        walk.Walk(null);
        walk.Walk(new Item[0]);
        Assert.Empty(walk.Calls);
        Assert.False(walk.IsReady());
    }
}
