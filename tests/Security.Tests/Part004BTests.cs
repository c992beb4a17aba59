using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

// Part 004, files M-Z: the record stores, task manager, search and carving pieces of that range.
public class Part004BTests {
    // An artifact as the stores see it: GetDiskId() is its disk id, GetProfileId() its profile id.
    sealed class Item : IOrderedItem {
        public int Disk;
        public int ProfileId;
        public int Group;
        public int GetProfileId() => ProfileId;
        public void SetProfileId(int id) => ProfileId = id;
        public int GetDiskId() => Disk;
        public void SetDiskId(int id) => Disk = id;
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

    // Search: the lexer SearchIndexer cuts each indexed text with; each token type names the
    // predefined searches that then validate the candidate.
    [Fact]
    public void SearchLexerCutsCandidatesLongestMatchFirst() {
        var lexer = new PredefinedSearchLexer(null);
        lexer.SetText("mail john.doe@example.com, SNILS 112-233-445 95; ssn 078-05-1120 at 10.0.0.1");
        var tokens = new List<Antlr4.Runtime.IToken>();
        for (var token = lexer.NextToken(); token.Type != Antlr4.Runtime.TokenConstants.Eof; token = lexer.NextToken())
            tokens.Add(token);

        Assert.Equal(new[] { "mail", "john.doe@example.com", "SNILS", "112-233-445 95", "ssn", "078-05-1120", "at", "10.0.0.1" },
            tokens.Select(t => t.Text));
        Assert.Equal(new[] { "OTHER_WORD", "EMAIL_ADDRESS", "OTHER_WORD", "RUSSIAN_SNILS", "OTHER_WORD", "SSN", "OTHER_WORD", "IP_ADDRESS" },
            tokens.Select(t => new[] { "OTHER_WORD", "EMAIL_ADDRESS", "RUSSIAN_SNILS", "SSN", "IP_ADDRESS" }.First(name => PredefinedSearchLexer.GetTokenType(name) == t.Type)));
        // Start offsets point into the text, as the highlight fragments cut around them.
        Assert.Equal(5, tokens[1].StartIndex);
        Assert.Equal(0, PredefinedSearchLexer.GetTokenType("NO_SUCH_TOKEN"));

        // Reset leaves nothing to read.
        lexer.Reset();
        Assert.Equal(Antlr4.Runtime.TokenConstants.Eof, lexer.NextToken().Type);
    }

    // Background jobs: a job registered with the task manager runs its body on a worker thread with
    // a progress reporter, and its waiter gets the body's result once the manager completes it.
    [Fact]
    public void BackgroundJobRunsThroughTheTaskManagerAndReturnsItsResult() {
#pragma warning disable 618
        var manager = TaskManager.Instance;
        var started = new List<string>();
        EventHandler<SourceEventArgs> onStarted = (sender, e) => started.Add("started");
        manager.TaskStarted += onStarted;
        try {
            ILogSource seen = null;
            var job = new BackgroundJob(context => { seen = context; return 42; }, "answer", null);

            JobEventArgs done = job.RunAndWait();

            Assert.Equal(42, done.GetStatus().Payload);
            Assert.Same(job, done.GetOwner());
            Assert.IsType<ProgressReporter>(seen);
            Assert.Same(done.GetStatus(), job.WaitForStatus());
            Assert.Equal(new[] { "started" }, started);
            Assert.False(manager.HasActiveTasks);
        } finally {
            manager.TaskStarted -= onStarted;
        }
#pragma warning restore 618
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
