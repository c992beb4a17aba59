using System;
using System.ComponentModel;
using System.Threading.Tasks;
using EvidenceCenter.Ui.WPF.ViewModel.Common;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Results;
using Xunit;

public class Part006NavigationTests {
    public sealed class Page : INavigationMember {
        public Page(string name, Page next = null) { Name = name; Next = next; }
        public string Name { get; }
        public Page Next;
        public bool Valid = true;
        public bool Skip;
        public bool Cancelled;

        public Guid ModelGuid => Guid.Empty;
        public Guid InstanceGuid { get; } = Guid.NewGuid();
        public bool IsValid => Valid;
        public string SettingsContainerName => Name;
        public IReturnedResult ExtractResult => null;
        public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
        public Action ForceBack { get; set; }
        public Action ForceNext { get; set; }
        public Func<Type, INavigationMember> GetPreviousPage { set { } }
        public bool CanGoBack => true;
        public Lazy<INavigationMember> GetNextPage => Next == null ? null : new Lazy<INavigationMember>(() => Next);
        public Task OnBeforeNext() => Task.CompletedTask;
        public void OnBeforeCancel() { }
        public void OnNext() { }
        public void OnAfterNext() { }
        public void OnBack() { }
        public void OnCancel() { Cancelled = true; }
        public void OnNavigatedBack() { }
        public void OnFinish() { }
        public bool IsCancelVisible => true;
        public bool PreventCancel { get; set; }
        public bool SkipThisPageOnBack => Skip;
        public bool IsFinishingPage => Next == null;
        public bool IsNextFocused => false;
        public bool IsNextWithCustomCaption => false;
        public string CustomNextButtonCaption => null;
        public bool IsAcquireFinishingPage => false;
        public bool IsPageWithoutNavigationButtons => false;
        public bool PreventBack { get; set; }
        public void UpdateOptionsFromPreviousPage(EvidenceCenter.ViewDataProvider.Interfaces.IViewModelBase previousPage) { }
        public bool CanBeClosed { get; set; }
    }

    private static NavigationMemberIterator Wizard(Page root) =>
        new NavigationMemberIterator(new Lazy<INavigationMember>(() => root));

    [Fact]
    public void IteratorWalksForwardAndBackThroughTheWizard() {
        var last = new Page("last");
        var root = new Page("root", new Page("middle", last));
        var wizard = Wizard(root);
        Assert.False(wizard.CanBack);

        Assert.Equal("middle", ((Page)wizard.Next().Value).Name);
        Assert.Same(last, wizard.Next().Value);
        Assert.True(wizard.CanFinish);
        Assert.Null(wizard.Next());

        Assert.Equal("middle", ((Page)wizard.Back().Value).Name);
        Assert.Same(root, wizard.Back().Value);
        Assert.Null(wizard.Back());
    }

    [Fact]
    public void IteratorDoesNotLeaveAnInvalidPage() {
        var root = new Page("root", new Page("next")) { Valid = false };
        var wizard = Wizard(root);
        Assert.False(wizard.CanNext);
        Assert.Null(wizard.Next());
        Assert.Same(root, wizard.Current.Value);
    }

    [Fact]
    public void IteratorSkipsAMarkedPageOnBackAndRebuildsTheFollowingPages() {
        var third = new Page("third");
        var second = new Page("second", third) { Skip = true };
        var root = new Page("root", second);
        var wizard = Wizard(root);
        wizard.Next();
        wizard.Next();

        Assert.Same(root, wizard.Back().Value);

        root.Next = new Page("other");
        Assert.Equal("other", ((Page)wizard.Next().Value).Name);
    }

    [Fact]
    public void IteratorBackToStartKeepsOnlyTheRootAndCancelReachesTheCurrentPage() {
        var root = new Page("root", new Page("a", new Page("b")));
        var wizard = Wizard(root);
        wizard.Next();
        wizard.Next();
        Assert.True(wizard.CanBackToStart);

        Assert.Same(root, wizard.BackToStart().Value);
        Assert.Single(wizard.TraveledPath);
        wizard.OnCancel();
        Assert.True(root.Cancelled);
    }
}
